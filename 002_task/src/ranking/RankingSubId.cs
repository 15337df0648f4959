/*
 * Ranking sub-command numbers; the Values 0, 4 and 6 are encoded, so member order does not matter
 * but renumbering changes what is sent.
 */
using ProtoBuf;
namespace ranking
{
  [ProtoContract(Name=@"RankingSubId")]
  public enum RankingSubId
  {
    [ProtoEnum(Name=@"SubFindRankingByType", Value=0)]
    SubFindRankingByType = 0,
    [ProtoEnum(Name=@"SubFindRole", Value=4)]
    SubFindRole = 4,
    [ProtoEnum(Name=@"SubRankingModel", Value=6)]
    SubRankingModel = 6
  }
}
