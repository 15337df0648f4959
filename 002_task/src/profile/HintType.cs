/*
 * Maps SERVENDAY and PRIVILEGECARD to protobuf wire values 1 and 2 for HintType.
 */
namespace profile
{
  [ProtoBuf.ProtoContract(Name = @"HintType")]
  public enum HintType
  {
    
    [ProtoBuf.ProtoEnum(Name = @"SERVENDAY", Value = 1)]
    SERVENDAY = 1,
    
    [ProtoBuf.ProtoEnum(Name = @"PRIVILEGECARD", Value = 2)]
    PRIVILEGECARD = 2
  }
}
