/*
 * Protobuf-net message with no declared fields. Its serialized form holds nothing beyond preserved
 * unknown fields.
 */
using System;
using ProtoBuf;

namespace trump
{
    [Serializable, ProtoContract(Name=@"ReceiveDailyRewardResponse")]
    public partial class ReceiveDailyRewardResponse : IExtensible
    {
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
}
