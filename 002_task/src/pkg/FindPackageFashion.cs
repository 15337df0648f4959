/*
 * Holds no fields, so it serializes to an empty body; any unknown fields received are kept in
 * extensionObject.
 */
using ProtoBuf;
using System;
namespace pkg
{
  [Serializable, ProtoContract(Name=@"FindPackageFashion")]
  public class FindPackageFashion : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
