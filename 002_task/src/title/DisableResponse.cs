/*
 * Protobuf-net message with no declared fields. Its serialized form is empty unless unknown fields
 * were preserved when it was read.
 */
using System;
using ProtoBuf;

namespace title
{
    [Serializable, ProtoContract(Name=@"DisableResponse")]
    public partial class DisableResponse : IExtensible
    {
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
}
