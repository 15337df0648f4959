/*
 * Defines a protobuf-net message with no fields. Without extension data it serializes to zero
 * bytes, so only its type distinguishes it.
 */
using System;
using ProtoBuf;
namespace raid
{
    [Serializable, ProtoContract(Name=@"LeaveCity")]
    public class LeaveCity : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
