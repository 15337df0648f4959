/*
 * Defines a protobuf-net message with no fields. Without extension data it serializes to zero
 * bytes, so only its type tells it apart.
 */
using System;
using ProtoBuf;
namespace raid
{
    [Serializable, ProtoContract(Name=@"LeaveCityResponse")]
    public class LeaveCityResponse : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
