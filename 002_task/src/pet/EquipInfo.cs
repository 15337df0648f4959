/*
 * A protobuf-net message with one optional int item_id at tag 1, omitted when zero. It is the
 * element type of PetInfo.equip_list, so each instance travels as a submessage there.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace pet
{
  [Serializable, ProtoContract(Name=@"EquipInfo")]
  public class EquipInfo : IExtensible
  {
    private int _item_id = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"item_id", DataFormat = DataFormat.TwosComplement)]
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
