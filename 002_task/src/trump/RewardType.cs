/*
 * Declares RewardType for protobuf messages, encoding Single as 1 and Team as 2.
 */
using System;

namespace trump
{
  [ProtoBuf.ProtoContract(Name = @"RewardType")]
  public enum RewardType
  {
    
    [ProtoBuf.ProtoEnum(Name = @"Single", Value = 1)]
    Single = 1,
    
    [ProtoBuf.ProtoEnum(Name = @"Team", Value = 2)]
    Team = 2
  }
}
