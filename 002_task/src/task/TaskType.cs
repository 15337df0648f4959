/*
 * Maps the TaskType members MAIN, SUB, DAILY and EXP to protobuf wire values 1 through 4.
 */
namespace task
{
  [ProtoBuf.ProtoContract(Name = @"TaskType")]
  public enum TaskType
  {
    
    [ProtoBuf.ProtoEnum(Name = @"MAIN", Value = 1)]
    MAIN = 1,
    
    [ProtoBuf.ProtoEnum(Name = @"SUB", Value = 2)]
    SUB = 2,
    
    [ProtoBuf.ProtoEnum(Name = @"DAILY", Value = 3)]
    DAILY = 3,
    
    [ProtoBuf.ProtoEnum(Name = @"EXP", Value = 4)]
    EXP = 4
  }
}
