/*
 * Message naming an equipment slot and a list of item id and count pairs, with the same field
 * layout as Advanced. Its nested ItemInfo is a separate type from Advanced.ItemInfo despite the
 * identical shape.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace equip
{
  [Serializable, ProtoContract(Name=@"Refine")]
  public class Refine : IExtensible
  {
    /// <summary>
    /// Defaults to WEAPON; a WEAPON value is not written, and a payload without field 1 decodes to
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
    /// Getter-only and created with the object; decoding appends, so filling a reused instance
    /// accumulates entries.
    /// </summary>
    private readonly List<ItemInfo> _items = new List<ItemInfo>();
    [ProtoMember(2, Name=@"items", DataFormat = DataFormat.Default)]
    public List<ItemInfo> items
    {
      get { return _items; }
    }
    [Serializable, ProtoContract(Name=@"ItemInfo")]
    public class ItemInfo : IExtensible
    {
      /// <summary>
      /// Both int fields use plain varint and skip writing 0, their default.
      /// </summary>
      private int _item_id = default(int);
      [ProtoMember(1, IsRequired = false, Name=@"item_id", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int item_id
      {
        get { return _item_id; }
        set { _item_id = value; }
      }
      private int _item_number = default(int);
      [ProtoMember(2, IsRequired = false, Name=@"item_number", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int item_number
      {
        get { return _item_number; }
        set { _item_number = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
