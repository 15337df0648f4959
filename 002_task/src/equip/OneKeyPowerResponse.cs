/*
 * Reply with a single int power_lv in field 1.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace equip
{
  [Serializable, ProtoContract(Name=@"OneKeyPowerResponse")]
  public class OneKeyPowerResponse : IExtensible
  {
    /// <summary>
    /// Written as a plain varint and skipped when 0, so a zero level and an absent field cannot be
    /// told apart.
    /// </summary>
    private int _power_lv = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"power_lv", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int power_lv
    {
      get { return _power_lv; }
      set { _power_lv = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
