/*
 * A protobuf-net message pairing a historical ranking with a diamond amount, both optional ints.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace wanted
{
  [Serializable, ProtoContract(Name=@"HistoryRankingReward")]
  public class HistoryRankingReward : IExtensible
  {
    private int _history_ranking = default(int);
    /// <summary>
    /// Zero is skipped for both fields, so a diamond of 0 sends only the ranking, or nothing if
    /// that is 0 too.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"history_ranking", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int history_ranking
    {
      get { return _history_ranking; }
      set { _history_ranking = value; }
    }
    private int _diamond = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"diamond", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int diamond
    {
      get { return _diamond; }
      set { _diamond = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
