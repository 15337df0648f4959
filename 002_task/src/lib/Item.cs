/*
 * Encodes a stack of items as a protobuf message with a kind, an id, a count and a flag. All four
 * are optional. Each one equal to its default is omitted on write and restored from its
 * initializer on read.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace lib
{
  [Serializable, ProtoContract(Name=@"Item")]
  public class Item : IExtensible
  {
    /// <summary>
    /// A missing tag 1 reads back as ItemType.Nothing, which matches the DefaultValue. As a result,
    /// Nothing is never sent explicitly.
    /// </summary>
    private ItemType _type = ItemType.Nothing;
    [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(ItemType.Nothing)]
    public ItemType type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _item_id = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"item_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int item_id
    {
      get { return _item_id; }
      set { _item_id = value; }
    }
    private int _num = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"num", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
    private bool _fashion_update = default(bool);
    /// <summary>
    /// A bool is written as a one-byte varint, and only true is written.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name=@"fashion_update", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool fashion_update
    {
      get { return _fashion_update; }
      set { _fashion_update = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
