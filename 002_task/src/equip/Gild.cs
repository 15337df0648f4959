/*
 * Message naming one equipment slot through PositionType in field 1.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace equip
{
  [Serializable, ProtoContract(Name=@"Gild")]
  public class Gild : IExtensible
  {
    /// <summary>
    /// WEAPON is the default, so choosing it writes an empty payload, and decoding an empty payload
    /// yields WEAPON.
    /// </summary>
    private PositionType _position_type = PositionType.WEAPON;
    [ProtoMember(1, IsRequired = false, Name=@"position_type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(PositionType.WEAPON)]
    public PositionType position_type
    {
      get { return _position_type; }
      set { _position_type = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
