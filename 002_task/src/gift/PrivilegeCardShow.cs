/*
 * An empty protobuf-net request message; its only state is the lazily created extension store for
 * unknown fields.
 */
using System;

namespace gift
{
    [System.Serializable, ProtoBuf.ProtoContract(Name = @"PrivilegeCardShow")]
    public class PrivilegeCardShow : global::ProtoBuf.IExtensible
    {
        private ProtoBuf.IExtension extensionObject;

        public PrivilegeCardShow() {}

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}
