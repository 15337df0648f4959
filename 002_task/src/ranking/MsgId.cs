/*
 * Wire number 19 for the ranking command id; only the Value is encoded.
 */
using ProtoBuf;
namespace ranking
{
  [ProtoContract(Name=@"MsgId")]
  public enum MsgId
  {
    [ProtoEnum(Name=@"CmdRankingId", Value=19)]
    CmdRankingId = 19
  }
}
