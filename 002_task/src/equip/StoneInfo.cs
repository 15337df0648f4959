/*
 * One stone entry, as held in EquipInfo.stones: an int position_index in field 1 and an int
 * item_id in field 2.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace equip
{
  [Serializable, ProtoContract(Name=@"StoneInfo")]
  public class StoneInfo : IExtensible
  {
    /// <summary>
    /// 0 is the default and is not written, so index 0 and a missing index decode alike; as plain
    /// varints, negative values take ten bytes.
    /// </summary>
    private int _position_index = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"position_index", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int position_index
    {
      get { return _position_index; }
      set { _position_index = value; }
    }
    private int _item_id = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"item_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int item_id
    {
      get { return _item_id; }
      set { _item_id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
