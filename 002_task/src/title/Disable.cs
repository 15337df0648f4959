/*
 * Protobuf-net message with no declared fields. Its serialized form is empty unless it carries
 * preserved unknown fields.
 */
using System;
using ProtoBuf;

namespace title
{
    [Serializable, ProtoContract(Name=@"Disable")]
    public partial class Disable : IExtensible
    {
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
}
