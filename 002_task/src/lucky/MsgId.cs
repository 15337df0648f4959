/*
 * Holds one message id, 39, named for the lucky card enter command.
 */
namespace lucky
{
  [ProtoBuf.ProtoContract(Name = @"MsgId")]
  public enum MsgId
  {
    
    [ProtoBuf.ProtoEnum(Name = @"CmdLuckyCardEnterId", Value = 39)]
    CmdLuckyCardEnterId = 39
  }
}
