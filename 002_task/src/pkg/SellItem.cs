/*
 * Sends an item_id and a sell_num as int fields 1 and 2, each encoded as a varint, with unknown
 * incoming fields kept in extensionObject.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace pkg
{
  [Serializable, ProtoContract(Name=@"SellItem")]
  public class SellItem : IExtensible
  {
    private int _item_id = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"item_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int item_id
    {
      get { return _item_id; }
      set { _item_id = value; }
    }
    /// <summary>
    /// Zero matches the DefaultValue and is skipped on write, so a reader sees 0 both for a sent 0
    /// and for a missing field.
    /// </summary>
    private int _sell_num = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"sell_num", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int sell_num
    {
      get { return _sell_num; }
      set { _sell_num = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
