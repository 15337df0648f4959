/*
 * Describes a message with five optional numeric fields: ints member, escape_timeout, courage_up
 * and prepare_escape_time, and a long owner_damage under tag 4. Each is a plain varint that is
 * left out when it equals 0. A reader therefore treats a missing field and a zero the same way.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace battle
{
  [Serializable, ProtoContract(Name=@"WorldBossStart")]
  public class WorldBossStart : IExtensible
  {
    private int _member = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"member", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int member
    {
      get { return _member; }
      set { _member = value; }
    }
    /// <summary>
    /// escape_timeout and prepare_escape_time are separate fields, and this class enforces no
    /// relation between them.
    /// </summary>
    private int _escape_timeout = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"escape_timeout", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int escape_timeout
    {
      get { return _escape_timeout; }
      set { _escape_timeout = value; }
    }
    private int _courage_up = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"courage_up", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int courage_up
    {
      get { return _courage_up; }
      set { _courage_up = value; }
    }
    /// <summary>
    /// owner_damage is a long while the other fields are ints, so it holds values past 2147483647.
    /// For example, 3000000000 fits here but would overflow an int field.
    /// </summary>
    private long _owner_damage = default(long);
    [ProtoMember(4, IsRequired = false, Name=@"owner_damage", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long owner_damage
    {
      get { return _owner_damage; }
      set { _owner_damage = value; }
    }
    private int _prepare_escape_time = default(int);
    [ProtoMember(5, IsRequired = false, Name=@"prepare_escape_time", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int prepare_escape_time
    {
      get { return _prepare_escape_time; }
      set { _prepare_escape_time = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
