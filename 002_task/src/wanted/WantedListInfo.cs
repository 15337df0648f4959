/*
 * Protobuf-net message with no declared fields. It serializes to nothing unless unknown fields
 * were captured in its extension store.
 */
using System;
using ProtoBuf;

namespace wanted
{
    [Serializable, ProtoContract(Name=@"WantedListInfo")]
    public partial class WantedListInfo : IExtensible
    {
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
}
