/*
 * Fieldless protobuf message. Its body is empty, and only its type distinguishes it.
 */
using ProtoBuf;
using System;
namespace mail
{
  [Serializable, ProtoContract(Name=@"FindMail")]
  public class FindMail : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
