/*
 * Has no declared fields and serializes to an empty body; unknown fields are kept in
 * extensionObject.
 */
using ProtoBuf;
using System;
namespace profile
{
  [Serializable, ProtoContract(Name=@"StaminaBuy")]
  public class StaminaBuy : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
