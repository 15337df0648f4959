/*
 * An empty protobuf-net message with no members, so a fresh instance serializes to an empty
 * payload.
 */
using System;

namespace gift
{
    [System.Serializable, ProtoBuf.ProtoContract(Name = @"SubReward")]
    public class SubReward : global::ProtoBuf.IExtensible
    {
        private ProtoBuf.IExtension extensionObject;

        public SubReward() {}

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}
