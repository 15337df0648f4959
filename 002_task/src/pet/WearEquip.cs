/*
 * Protobuf message with two varint ints, pet_id at tag 1 and item_id at tag 2, each skipped when
 * it is zero.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace pet
{
  [Serializable, ProtoContract(Name=@"WearEquip")]
  public class WearEquip : IExtensible
  {
    /// <summary>
    /// pet_id 2 with item_id 0 becomes 0x08 0x02; negative ids are not zigzag-encoded and so take
    /// ten bytes.
    /// </summary>
    private int _pet_id = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"pet_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int pet_id
    {
      get { return _pet_id; }
      set { _pet_id = value; }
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
