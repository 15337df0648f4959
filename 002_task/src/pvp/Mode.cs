/*
 * Declares the pvp Mode enum, serialized by protobuf-net as 1 for Live, 2 for Time and 3 for
 * COMMAND_MODE.
 */
namespace pvp
{
  [ProtoBuf.ProtoContract(Name = @"Mode")]
  public enum Mode
  {
    
    [ProtoBuf.ProtoEnum(Name = @"Live", Value = 1)]
    Live = 1,
    
    [ProtoBuf.ProtoEnum(Name = @"Time", Value = 2)]
    Time = 2,
    
    [ProtoBuf.ProtoEnum(Name = @"COMMAND_MODE", Value = 3)]
    COMMAND_MODE = 3
  }
}
