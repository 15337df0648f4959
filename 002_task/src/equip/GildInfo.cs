/*
 * Pairs an equipment slot with an int level; GildSummaryResponse holds a list of these.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace equip
{
  [Serializable, ProtoContract(Name=@"GildInfo")]
  public class GildInfo : IExtensible
  {
    /// <summary>
    /// Defaults to WEAPON and is omitted when it holds WEAPON, so an entry with no field 1 reads as
    /// WEAPON.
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
    /// A level of 0 is the default and is not written.
    /// </summary>
    private int _level = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
