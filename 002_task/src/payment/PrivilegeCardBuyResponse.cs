/*
 * A protobuf-net message with two optional ints, card_id at tag 1 and day at tag 2, both
 * varint-encoded. A zero in either matches the default and is not written, so zero and absent read
 * back the same.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace payment
{
  [Serializable, ProtoContract(Name=@"PrivilegeCardBuyResponse")]
  public class PrivilegeCardBuyResponse : IExtensible
  {
    private int _card_id = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"card_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int card_id
    {
      get { return _card_id; }
      set { _card_id = value; }
    }
    private int _day = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"day", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int day
    {
      get { return _day; }
      set { _day = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
