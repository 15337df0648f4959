/*
 * Protobuf-net message with no declared fields. Only preserved unknown fields would appear on the
 * wire.
 */
using System;
using ProtoBuf;

namespace trump
{
    [Serializable, ProtoContract(Name=@"ImmitSoulResponse")]
    public partial class ImmitSoulResponse : IExtensible
    {
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
}
