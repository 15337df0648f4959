/*
 * A protobuf-net message with no declared fields; it encodes to zero bytes and keeps any unknown
 * incoming fields.
 */
using ProtoBuf;
using System;
namespace pet
{
  [Serializable, ProtoContract(Name=@"FindPetInfo")]
  public class FindPetInfo : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
