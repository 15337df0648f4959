/*
 * Protobuf message carrying one int day as field 1. Day 0 matches the declared default and is
 * omitted when written, so the reader gets 0 from the initializer.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace gift
{
  [Serializable, ProtoContract(Name=@"ServenDayShow")]
  public class ServenDayShow : IExtensible
  {
    private int _day = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"day", DataFormat = DataFormat.TwosComplement)]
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
