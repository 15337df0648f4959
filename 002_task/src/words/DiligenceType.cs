/*
 * Maps ROLE and PET to protobuf wire values 1 and 2 for DiligenceType.
 */
namespace words
{
  [ProtoBuf.ProtoContract(Name = @"DiligenceType")]
  public enum DiligenceType
  {
    
    [ProtoBuf.ProtoEnum(Name = @"ROLE", Value = 1)]
    ROLE = 1,
    
    [ProtoBuf.ProtoEnum(Name = @"PET", Value = 2)]
    PET = 2
  }
}
