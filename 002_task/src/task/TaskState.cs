/*
 * Declares TaskState for protobuf messages, writing ACTIVE, ACCEPT, COMPLETE and SUBMIT as the
 * integers 1 to 4.
 */
namespace task
{
  [ProtoBuf.ProtoContract(Name = @"TaskState")]
  public enum TaskState
  {
    
    [ProtoBuf.ProtoEnum(Name = @"ACTIVE", Value = 1)]
    ACTIVE = 1,
    
    [ProtoBuf.ProtoEnum(Name = @"ACCEPT", Value = 2)]
    ACCEPT = 2,
    
    [ProtoBuf.ProtoEnum(Name = @"COMPLETE", Value = 3)]
    COMPLETE = 3,
    
    [ProtoBuf.ProtoEnum(Name = @"SUBMIT", Value = 4)]
    SUBMIT = 4
  }
}
