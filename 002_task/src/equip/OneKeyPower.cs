/*
 * Message naming an item by int id plus a bool is_role flag, with the same fields and numbers as
 * PowerEquip and PromoteEquip.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace equip
{
  [Serializable, ProtoContract(Name=@"OneKeyPower")]
  public class OneKeyPower : IExtensible
  {
    /// <summary>
    /// 0 is the default and is omitted from the payload.
    /// </summary>
    private int _item_id = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"item_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int item_id
    {
      get { return _item_id; }
      set { _item_id = value; }
    }
    /// <summary>
    /// Only true is written; a missing field 2 decodes as false.
    /// </summary>
    private bool _is_role = default(bool);
    [ProtoMember(2, IsRequired = false, Name=@"is_role", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool is_role
    {
      get { return _is_role; }
      set { _is_role = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
