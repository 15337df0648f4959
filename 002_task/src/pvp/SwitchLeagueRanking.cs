/*
 * Requests one league level under tag 1 as a varint; level 0 is the default and is skipped, so it
 * encodes to zero bytes.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pvp
{
  [Serializable, ProtoContract(Name=@"SwitchLeagueRanking")]
  public class SwitchLeagueRanking : IExtensible
  {
    private int _league_level = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"league_level", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int league_level
    {
      get { return _league_level; }
      set { _league_level = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
