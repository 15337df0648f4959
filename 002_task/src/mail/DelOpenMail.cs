/*
 * Fieldless protobuf message. Only its type carries meaning, and it serializes to zero bytes.
 */
using ProtoBuf;
using System;
namespace mail
{
  [Serializable, ProtoContract(Name=@"DelOpenMail")]
  public class DelOpenMail : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
