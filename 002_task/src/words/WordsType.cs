/*
 * Declares WordsType for protobuf messages with seven members, TAOIST through TRUST, numbered 1 to
 * 7 in declaration order.
 */
namespace words
{
  [ProtoBuf.ProtoContract(Name = @"WordsType")]
  public enum WordsType
  {
    
    [ProtoBuf.ProtoEnum(Name = @"TAOIST", Value = 1)]
    TAOIST = 1,
    
    [ProtoBuf.ProtoEnum(Name = @"MORAL", Value = 2)]
    MORAL = 2,
    
    [ProtoBuf.ProtoEnum(Name = @"BENEVOLENCE", Value = 3)]
    BENEVOLENCE = 3,
    
    [ProtoBuf.ProtoEnum(Name = @"JUSTICE", Value = 4)]
    JUSTICE = 4,
    
    [ProtoBuf.ProtoEnum(Name = @"COURTESY", Value = 5)]
    COURTESY = 5,
    
    [ProtoBuf.ProtoEnum(Name = @"WISDOM", Value = 6)]
    WISDOM = 6,
    
    /// <summary>
    /// This is the last value in use, and the Value in each ProtoEnum attribute, not the member's
    /// position, sets the wire number.
    /// </summary>
    [ProtoBuf.ProtoEnum(Name = @"TRUST", Value = 7)]
    TRUST = 7
  }
}
