/*
 * Pairs a 64-bit role_id with an int vip_lv as fields 1 and 2; both are varints, and either one is
 * omitted when 0.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace profile
{
  [Serializable, ProtoContract(Name=@"RoleVipLevelUpResponse")]
  public class RoleVipLevelUpResponse : IExtensible
  {
    /// <summary>
    /// role_id is a long, so ids above the int range survive serialization unchanged; an id of 0 is
    /// never written.
    /// </summary>
    private long _role_id = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"role_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long role_id
    {
      get { return _role_id; }
      set { _role_id = value; }
    }
    private int _vip_lv = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"vip_lv", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int vip_lv
    {
      get { return _vip_lv; }
      set { _vip_lv = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
