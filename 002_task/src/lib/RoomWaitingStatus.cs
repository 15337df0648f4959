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
    
    [ProtoBuf.ProtoEnum(Name = @"Playing", Value = 4)]
    Playing = 4
  }
}
