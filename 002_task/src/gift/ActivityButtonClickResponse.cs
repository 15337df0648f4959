/*
 * A protobuf-net reply message with no fields; serializing a fresh instance yields an empty
 * payload, and unknown fields read from input are kept in extensionObject and written back.
 */
using System;

namespace gift
{
    [System.Serializable, ProtoBuf.ProtoContract(Name = @"ActivityButtonClickResponse")]
    public class ActivityButtonClickResponse : global::ProtoBuf.IExtensible
    {
        private ProtoBuf.IExtension extensionObject;

        public ActivityButtonClickResponse() {}

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}
