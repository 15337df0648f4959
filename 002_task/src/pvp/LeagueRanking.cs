/*
 * Describes one ranking row: position, role id, nickname and level under tags 1 to 4. A field
 * equal to its default is skipped on write and keeps its initializer on read, so a missing
 * nickname reads back as its initial value rather than null.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pvp
{
  [Serializable, ProtoContract(Name=@"LeagueRanking")]
  public class LeagueRanking : IExtensible
  {
    /// <summary>
    /// ranking is a plain int varint; a ranking of 1 encodes as 0x08 0x01, and 0 is not written.
    /// </summary>
    private int _ranking = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"ranking", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int ranking
    {
      get { return _ranking; }
      set { _ranking = value; }
    }
    private long _role_id = default(long);
    [ProtoMember(2, IsRequired = false, Name=@"role_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long role_id
    {
      get { return _role_id; }
      set { _role_id = value; }
    }
    private string _nickname = "";
    [ProtoMember(3, IsRequired = false, Name=@"nickname", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string nickname
    {
      get { return _nickname; }
      set { _nickname = value; }
    }
    /// <summary>
    /// level is tag 4, so its key byte is 0x20; like ranking, a value of 0 leaves it off the wire.
    /// </summary>
    private int _level = default(int);
    [ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
