/*
 * Maps Role and Pet to protobuf wire values 1 and 2 for TrumpType.
 */
namespace trump
{
  [ProtoBuf.ProtoContract(Name = @"TrumpType")]
  public enum TrumpType
  {
    
    [ProtoBuf.ProtoEnum(Name = @"Role", Value = 1)]
    Role = 1,
    
    [ProtoBuf.ProtoEnum(Name = @"Pet", Value = 2)]
    Pet = 2
  }
}
