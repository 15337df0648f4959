/*
 * Wire number 31 for the title command id; the Value is what gets encoded.
 */
using ProtoBuf;
namespace title
{
  [ProtoContract(Name=@"MsgId")]
  public enum MsgId
  {
    [ProtoEnum(Name=@"CmdTitleId", Value=31)]
    CmdTitleId = 31
  }
}
