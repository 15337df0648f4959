/*
 * Returns a league level and a list of LeagueRanking entries, the same shape as LeagueInfoResponse
 * with the number under a different field name.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pvp
{
  [Serializable, ProtoContract(Name=@"SwitchLeagueRankingResponse")]
  public class SwitchLeagueRankingResponse : IExtensible
  {
    private int _league_level = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"league_level", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int league_level
    {
      get { return _league_level; }
      set { _league_level = value; }
    }
    /// <summary>
    /// Get-only and already created, so deserialization appends to this list; an empty list writes
    /// no tag 2 entries.
    /// </summary>
    private readonly List<LeagueRanking> _ranking_list = new List<LeagueRanking>();
    [ProtoMember(2, Name=@"ranking_list", DataFormat = DataFormat.Default)]
    public List<LeagueRanking> ranking_list
    {
      get { return _ranking_list; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
