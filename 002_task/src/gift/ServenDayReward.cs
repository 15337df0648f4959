/*
 * Protobuf message pairing a day (field 1) with an id (field 2), both written as plain varint
 * ints.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace gift
{
  [Serializable, ProtoContract(Name=@"ServenDayReward")]
  public class ServenDayReward : IExtensible
  {
    /// <summary>
    /// Day 0 equals the default and is skipped when writing, so a reader sees 0 both for a sent 0
    /// and for a missing day. The same holds for id.
    /// </summary>
    private int _day = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"day", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int day
    {
      get { return _day; }
      set { _day = value; }
    }
    private int _id = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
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
