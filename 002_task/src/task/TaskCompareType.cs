/*
 * Declares TaskCompareType for protobuf messages, where VALUE_ADD, VALUE_UPDATE, VALUE_MAX and
 * VALUE_FIX go on the wire as 1, 2, 3 and 4.
 */
namespace task
{
  [ProtoBuf.ProtoContract(Name = @"TaskCompareType")]
  public enum TaskCompareType
  {
    
    [ProtoBuf.ProtoEnum(Name = @"VALUE_ADD", Value = 1)]
    VALUE_ADD = 1,
    
    [ProtoBuf.ProtoEnum(Name = @"VALUE_UPDATE", Value = 2)]
    VALUE_UPDATE = 2,
    
    [ProtoBuf.ProtoEnum(Name = @"VALUE_MAX", Value = 3)]
    VALUE_MAX = 3,
    
    [ProtoBuf.ProtoEnum(Name = @"VALUE_FIX", Value = 4)]
    VALUE_FIX = 4
  }
}
