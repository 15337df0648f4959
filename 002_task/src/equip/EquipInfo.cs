/*
 * One equipment record: an item id, two int counters power_lv and advance_exp, and a repeated list
 * of StoneInfo in field 4.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace equip
{
  [Serializable, ProtoContract(Name=@"EquipInfo")]
  public class EquipInfo : IExtensible
  {
    /// <summary>
    /// All three int fields use plain varint and skip writing 0, their default; a negative value
    /// would take ten bytes.
    /// </summary>
    private int _item_id = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"item_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int item_id
    {
      get { return _item_id; }
      set { _item_id = value; }
    }
    private int _power_lv = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"power_lv", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int power_lv
    {
      get { return _power_lv; }
      set { _power_lv = value; }
    }
    private int _advance_exp = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"advance_exp", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int advance_exp
    {
      get { return _advance_exp; }
      set { _advance_exp = value; }
    }
    /// <summary>
    /// Pre-built and read-only; deserialization appends StoneInfo entries, so the list is empty,
    /// not null, when none are sent.
    /// </summary>
    private readonly List<StoneInfo> _stones = new List<StoneInfo>();
    [ProtoMember(4, Name=@"stones", DataFormat = DataFormat.Default)]
    public List<StoneInfo> stones
    {
      get { return _stones; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
