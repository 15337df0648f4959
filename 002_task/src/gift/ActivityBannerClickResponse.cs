/*
 * An empty protobuf-net message with no declared members; its wire form holds only unknown fields
 * that an earlier read kept in the extension store.
 */
using System;

namespace gift
{
    [System.Serializable, ProtoBuf.ProtoContract(Name = @"ActivityBannerClickResponse")]
    public class ActivityBannerClickResponse : global::ProtoBuf.IExtensible
    {
        private ProtoBuf.IExtension extensionObject;

        public ActivityBannerClickResponse() {}

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}
