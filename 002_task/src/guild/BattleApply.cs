/*
 * Protobuf request carrying one int fee in field 1 as a varint. A fee of 0 matches the default and
 * is not written, and a negative fee is written as a ten-byte varint.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace guild
{
  [Serializable, ProtoContract(Name=@"BattleApply")]
  public class BattleApply : IExtensible
  {
    private int _fee = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"fee", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int fee
    {
      get { return _fee; }
      set { _fee = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
