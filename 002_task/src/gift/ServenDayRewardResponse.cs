/*
 * Protobuf reply with a single int id in field 1. A zero id is not written and reads back as the
 * initializer's 0, so zero and absent look the same to the receiver.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace gift
{
  [Serializable, ProtoContract(Name=@"ServenDayRewardResponse")]
  public class ServenDayRewardResponse : IExtensible
  {
    private int _id = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
