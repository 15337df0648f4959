/*
 * Defines the protobuf-net contract for RoomWaitingStatus, whose four members travel on the wire
 * as the integers one through four.
 */
namespace lib
{
  [ProtoBuf.ProtoContract(Name = @"RoomWaitingStatus")]
  public enum RoomWaitingStatus
  {
    
    [ProtoBuf.ProtoEnum(Name = @"Master", Value = 1)]
    Master = 1,
    
    [ProtoBuf.ProtoEnum(Name = @"Prepare", Value = 2)]
    Prepare = 2,
    
    [ProtoBuf.ProtoEnum(Name = @"Waiting", Value = 3)]
    Waiting = 3,
    
    [ProtoBuf.ProtoEnum(Name = @"PLAYING", Value = 4)]
    PLAYING = 4
  }
}
