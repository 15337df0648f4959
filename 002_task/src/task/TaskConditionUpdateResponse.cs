/*
 * Protobuf-net message with no declared fields. It is empty on the wire apart from any unknown
 * fields it preserves.
 */
using System;
using ProtoBuf;

namespace task
{
    [Serializable, ProtoContract(Name=@"TaskConditionUpdateResponse")]
    public partial class TaskConditionUpdateResponse : IExtensible
    {
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
}
