/*
 * Response with six optional values on tags 1 to 6: int rank and last_rank; long total_hurt,
 * current_hurt and last_hurt; and bool time_out. Any field at zero or false is left out of the
 * bytes, so a receiver gets the same object whether the value was zero or never set.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace challengelimit
{
  [Serializable, ProtoContract(Name=@"LimitFinishResponse")]
  public class LimitFinishResponse : IExtensible
  {
    /// <summary>
    /// A rank of 0 is not sent; a receiver sees 0 both for an explicit 0 and for a missing tag 1.
    /// </summary>
    private int _rank = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"rank", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    /// <summary>
    /// Hurt totals are long varints; for example, 1000 takes two bytes (E8 07) after key 10.
    /// </summary>
    private long _total_hurt = default(long);
    [ProtoMember(2, IsRequired = false, Name=@"total_hurt", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long total_hurt
    {
      get { return _total_hurt; }
      set { _total_hurt = value; }
    }
    /// <summary>
    /// current_hurt and total_hurt are separate fields; nothing here keeps current_hurt at or below
    /// total_hurt.
    /// </summary>
    private long _current_hurt = default(long);
    [ProtoMember(3, IsRequired = false, Name=@"current_hurt", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long current_hurt
    {
      get { return _current_hurt; }
      set { _current_hurt = value; }
    }
    /// <summary>
    /// last_rank and last_hurt are independent of rank and total_hurt; each is decoded from its own
    /// tag.
    /// </summary>
    private int _last_rank = default(int);
    [ProtoMember(4, IsRequired = false, Name=@"last_rank", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int last_rank
    {
      get { return _last_rank; }
      set { _last_rank = value; }
    }
    private long _last_hurt = default(long);
    [ProtoMember(5, IsRequired = false, Name=@"last_hurt", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long last_hurt
    {
      get { return _last_hurt; }
      set { _last_hurt = value; }
    }
    /// <summary>
    /// time_out true encodes as key 30 followed by 01; false writes nothing.
    /// </summary>
    private bool _time_out = default(bool);
    [ProtoMember(6, IsRequired = false, Name=@"time_out", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool time_out
    {
      get { return _time_out; }
      set { _time_out = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
