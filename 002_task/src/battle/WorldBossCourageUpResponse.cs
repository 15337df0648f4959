/*
 * Carries a long role_id under tag 1, an int courage_up under tag 2 and an int time under tag 3,
 * all as optional plain varints.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace battle
{
  [Serializable, ProtoContract(Name=@"WorldBossCourageUpResponse")]
  public class WorldBossCourageUpResponse : IExtensible
  {
    private long _role_id = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"role_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long role_id
    {
      get { return _role_id; }
      set { _role_id = value; }
    }
    private int _courage_up = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"courage_up", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int courage_up
    {
      get { return _courage_up; }
      set { _courage_up = value; }
    }
    /// <summary>
    /// As a 32-bit int, time holds values from -2147483648 to 2147483647. A value of 0 matches the
    /// default and is left out when writing, so an absent tag 3 also reads back as 0.
    /// </summary>
    private int _time = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"time", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int time
    {
      get { return _time; }
      set { _time = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
