/*
 * Title sub-command numbers 0, 2 and 4; these Values are encoded, not the member order.
 */
using ProtoBuf;
namespace title
{
  [ProtoContract(Name=@"TitleSubId")]
  public enum TitleSubId
  {
    [ProtoEnum(Name=@"SubList", Value=0)]
    SubList = 0,
    [ProtoEnum(Name=@"SubEnable", Value=2)]
    SubEnable = 2,
    [ProtoEnum(Name=@"SubDisable", Value=4)]
    SubDisable = 4
  }
}
