/*
 * Protobuf-net message with no declared fields. It serializes to nothing unless unknown fields
 * were preserved.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace title
{
    [Serializable, ProtoContract(Name=@"List")]
    public partial class List : IExtensible
    {
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
}
