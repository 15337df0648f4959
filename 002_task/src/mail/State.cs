/*
 * Maps CLOSE, OPEN and RECEIVED to protobuf wire values 1, 2 and 3 for State fields.
 */
namespace mail
{
  [ProtoBuf.ProtoContract(Name = @"State")]
  public enum State
  {
    
    [ProtoBuf.ProtoEnum(Name = @"CLOSE", Value = 1)]
    CLOSE = 1,
    
    [ProtoBuf.ProtoEnum(Name = @"OPEN", Value = 2)]
    OPEN = 2,
    
    [ProtoBuf.ProtoEnum(Name = @"RECEIVED", Value = 3)]
    RECEIVED = 3
  }
}
