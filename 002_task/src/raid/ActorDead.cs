/*
 * Reports a death: an Actor submessage under tag 1, a role id under tag 2 and a remaining revive
 * count under tag 3. The actor defaults to null and is absent unless set, and a count of 0 is not
 * written, so zero and missing read back the same.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace raid
{
  [Serializable, ProtoContract(Name=@"ActorDead")]
  public class ActorDead : IExtensible
  {
    private lib.Actor _actor = null;
    [ProtoMember(1, IsRequired = false, Name=@"actor", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public lib.Actor actor
    {
      get { return _actor; }
      set { _actor = value; }
    }
    private long _role_id = default(long);
    [ProtoMember(2, IsRequired = false, Name=@"role_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long role_id
    {
      get { return _role_id; }
      set { _role_id = value; }
    }
    /// <summary>
    /// Nothing here stops a negative count, which would be written as a ten-byte varint in this
    /// two's-complement format.
    /// </summary>
    private int _remain_revive_times = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"remain_revive_times", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int remain_revive_times
    {
      get { return _remain_revive_times; }
      set { _remain_revive_times = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
