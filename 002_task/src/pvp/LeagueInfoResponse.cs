/*
 * Pairs a league number under tag 1 with a list of LeagueRanking entries under tag 2, and writes
 * each entry as a length-prefixed nested message.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pvp
{
  [Serializable, ProtoContract(Name=@"LeagueInfoResponse")]
  public class LeagueInfoResponse : IExtensible
  {
    private int _league = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"league", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int league
    {
      get { return _league; }
      set { _league = value; }
    }
    /// <summary>
    /// The list is get-only and already created, so deserialization fills this instance; decoding
    /// into an object that already holds entries appends to them and does not replace them.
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
