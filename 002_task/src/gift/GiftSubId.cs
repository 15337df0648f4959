/*
 * Protobuf enum of sub-command numbers. Each ProtoEnum Value equals its C# value (26, 28, 30, 49),
 * and that number is what goes on the wire.
 */
using ProtoBuf;
namespace gift
{
  [ProtoContract(Name=@"GiftSubId")]
  public enum GiftSubId
  {
    [ProtoEnum(Name=@"SubActivityShow", Value=26)]
    SubActivityShow = 26,
    [ProtoEnum(Name=@"SubActivityBannerClick", Value=28)]
    SubActivityBannerClick = 28,
    [ProtoEnum(Name=@"SubActivityButtonClick", Value=30)]
    SubActivityButtonClick = 30,
    [ProtoEnum(Name=@"SubFindRankingRoleLevel", Value=49)]
    SubFindRankingRoleLevel = 49
  }
}
