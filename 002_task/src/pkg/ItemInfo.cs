/*
 * Pairs an item_id with an item_num as int fields 1 and 2; ItemInfo is the element type of the
 * list in FindMainPackageResponse.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace pkg
{
  [Serializable, ProtoContract(Name=@"ItemInfo")]
  public class ItemInfo : IExtensible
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
    /// Both ints use plain varints, and a value equal to the DefaultValue of 0 is not written, so a
    /// count of 0 travels as an absent field.
    /// </summary>
    private int _item_num = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"item_num", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int item_num
    {
      get { return _item_num; }
      set { _item_num = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
