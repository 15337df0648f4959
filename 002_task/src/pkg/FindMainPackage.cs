/*
 * Protobuf message with no declared fields; its encoding is empty apart from any unknown tags it
 * has kept.
 */
using ProtoBuf;
using System;
namespace pkg
{
  [Serializable, ProtoContract(Name=@"FindMainPackage")]
  public class FindMainPackage : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
