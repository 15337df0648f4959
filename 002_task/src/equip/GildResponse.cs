/*
 * Reply with a PositionType slot in field 1 and an int new_level in field 2, the same shape as
 * GildInfo.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace equip
{
  [Serializable, ProtoContract(Name=@"GildResponse")]
  public class GildResponse : IExtensible
  {
    /// <summary>
    /// WEAPON is both the initializer and the declared default, so it is never sent, and an absent
    /// field reads as WEAPON.
    /// </summary>
    private PositionType _position_type = PositionType.WEAPON;
    [ProtoMember(1, IsRequired = false, Name=@"position_type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(PositionType.WEAPON)]
    public PositionType position_type
    {
      get { return _position_type; }
      set { _position_type = value; }
    }
    /// <summary>
    /// 0 is omitted, so a reader cannot tell a sent 0 from an absent field.
    /// </summary>
    private int _new_level = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"new_level", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int new_level
    {
      get { return _new_level; }
      set { _new_level = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
