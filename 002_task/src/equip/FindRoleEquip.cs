/*
 * Field-less message; it encodes to nothing and keeps unknown incoming fields in the extension
 * object.
 */
using ProtoBuf;
using System;
namespace equip
{
  [Serializable, ProtoContract(Name=@"FindRoleEquip")]
  public class FindRoleEquip : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
