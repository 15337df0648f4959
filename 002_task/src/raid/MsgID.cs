/*
 * Raid message id numbers; each ProtoEnum Value is what gets encoded, so 1 and 14 must keep their
 * numbers.
 */
namespace raid
{
  [ProtoBuf.ProtoContract(Name = @"MsgID")]
  public enum MsgID
  {
    
    [ProtoBuf.ProtoEnum(Name = @"MSG_PLAYER_INITIALIZE", Value = 1)]
    MSG_PLAYER_INITIALIZE = 1,
    
    [ProtoBuf.ProtoEnum(Name = @"MSG_GAME_START", Value = 14)]
    MSG_GAME_START = 14
  }
}
