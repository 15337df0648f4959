/*
 * Maps SEVEN and THIRTH to wire values 1 and 2 in protobuf messages.
 */
namespace pkg
{
  [ProtoBuf.ProtoContract(Name = @"ExtendTimeType")]
  public enum ExtendTimeType
  {
    
    [ProtoBuf.ProtoEnum(Name = @"SEVEN", Value = 1)]
    SEVEN = 1,
    
    [ProtoBuf.ProtoEnum(Name = @"THIRTH", Value = 2)]
    THIRTH = 2
  }
}
