/*
 * Maps ORDINARY and BLUEDIAMOND to protobuf wire values 1 and 2 for CultureType.
 */
namespace pet
{
  [ProtoBuf.ProtoContract(Name = @"CultureType")]
  public enum CultureType
  {
    
    [ProtoBuf.ProtoEnum(Name = @"ORDINARY", Value = 1)]
    ORDINARY = 1,
    
    [ProtoBuf.ProtoEnum(Name = @"BLUEDIAMOND", Value = 2)]
    BLUEDIAMOND = 2
  }
}
