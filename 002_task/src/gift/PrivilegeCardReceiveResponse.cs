/*
 * An empty protobuf-net reply; with no declared members a fresh instance serializes to nothing,
 * and unknown fields read in are kept and written back.
 */
using System;

namespace gift
{
    [System.Serializable, ProtoBuf.ProtoContract(Name = @"PrivilegeCardReceiveResponse")]
    public class PrivilegeCardReceiveResponse : global::ProtoBuf.IExtensible
    {
        private ProtoBuf.IExtension extensionObject;

        public PrivilegeCardReceiveResponse() {}

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}
