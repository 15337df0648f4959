/*
 * Protobuf enum with one command number, CmdGiftId, sent as 25.
 */
using ProtoBuf;
namespace gift
{
  [ProtoContract(Name=@"MsgId")]
  public enum MsgId
  {
    [ProtoEnum(Name=@"CmdGiftId", Value=25)]
    CmdGiftId = 25
  }
}
