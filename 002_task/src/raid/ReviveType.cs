/*
 * Declares ReviveType for protobuf messages, where Diamond, Free and Resource are written as the
 * integers 1, 2 and 3.
 */
namespace raid
{
  [ProtoBuf.ProtoContract(Name = @"ReviveType")]
  public enum ReviveType
  {
    
    [ProtoBuf.ProtoEnum(Name = @"Diamond", Value = 1)]
    Diamond = 1,
    
    [ProtoBuf.ProtoEnum(Name = @"Free", Value = 2)]
    Free = 2,
    
    [ProtoBuf.ProtoEnum(Name = @"Resource", Value = 3)]
    Resource = 3
  }
}
