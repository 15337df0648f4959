/*
 * Fieldless protobuf message that writes no bytes. Unknown fields from a peer still round-trip
 * through its extension object.
 */
using ProtoBuf;
using System;
namespace mail
{
  [Serializable, ProtoContract(Name=@"FindCloseMail")]
  public class FindCloseMail : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
