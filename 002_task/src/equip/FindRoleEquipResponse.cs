/*
 * Reply with two EquipInfo lists, list in field 1 and pet_list in field 2, plus two int levels in
 * fields 3 and 4.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace equip
{
  [Serializable, ProtoContract(Name=@"FindRoleEquipResponse")]
  public class FindRoleEquipResponse : IExtensible
  {
    /// <summary>
    /// Both lists are created with the object and filled by appending during decode. They share the
    /// EquipInfo type, so only the field number tells them apart.
    /// </summary>
    private readonly List<EquipInfo> _list = new List<EquipInfo>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<EquipInfo> list
    {
      get { return _list; }
    }
    private readonly List<EquipInfo> _pet_list = new List<EquipInfo>();
    [ProtoMember(2, Name=@"pet_list", DataFormat = DataFormat.Default)]
    public List<EquipInfo> pet_list
    {
      get { return _pet_list; }
    }
    /// <summary>
    /// Zero is the default and is left off the wire for both levels, so a sent 0 and an absent
    /// field read the same.
    /// </summary>
    private int _role_receive_lv = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"role_receive_lv", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int role_receive_lv
    {
      get { return _role_receive_lv; }
      set { _role_receive_lv = value; }
    }
    private int _pet_receive_lv = default(int);
    [ProtoMember(4, IsRequired = false, Name=@"pet_receive_lv", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int pet_receive_lv
    {
      get { return _pet_receive_lv; }
      set { _pet_receive_lv = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
