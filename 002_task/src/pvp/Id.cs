/*
 * Names the numeric ids in the pvp namespace and maps each one to a protobuf enum value, so each
 * constant travels as its integer.
 */
namespace pvp
{
  /// <summary>
  /// The contract name Id is the protobuf type name; each C# constant must stay equal to its
  /// ProtoEnum Value, because the number, not the name, is what gets written.
  /// </summary>
  [ProtoBuf.ProtoContract(Name = @"Id")]
  public enum Id
  {
    
    /// <summary>
    /// ROOM_LIST is 0, so it is default(Id) and the value an unset Id field holds.
    /// </summary>
    [ProtoBuf.ProtoEnum(Name = @"ROOM_LIST", Value = 0)]
    ROOM_LIST = 0,
    
    [ProtoBuf.ProtoEnum(Name = @"CREATE_ROOM", Value = 3)]
    CREATE_ROOM = 3,
    
    [ProtoBuf.ProtoEnum(Name = @"JOIN_ROOM", Value = 5)]
    JOIN_ROOM = 5,
    
    [ProtoBuf.ProtoEnum(Name = @"LEAVE_ROOM", Value = 8)]
    LEAVE_ROOM = 8,
    
    [ProtoBuf.ProtoEnum(Name = @"PREPARE", Value = 11)]
    PREPARE = 11,
    
    [ProtoBuf.ProtoEnum(Name = @"START_MATCH", Value = 13)]
    START_MATCH = 13,
    
    [ProtoBuf.ProtoEnum(Name = @"KICK", Value = 15)]
    KICK = 15,
    
    [ProtoBuf.ProtoEnum(Name = @"REQUEST_REWARD", Value = 19)]
    REQUEST_REWARD = 19,
    
    [ProtoBuf.ProtoEnum(Name = @"SEARCH", Value = 21)]
    SEARCH = 21,
    
    [ProtoBuf.ProtoEnum(Name = @"FALLING_OFF_CLIFF", Value = 23)]
    FALLING_OFF_CLIFF = 23,
    
    [ProtoBuf.ProtoEnum(Name = @"QUICK_JOIN", Value = 26)]
    QUICK_JOIN = 26,
    
    [ProtoBuf.ProtoEnum(Name = @"SINGLE_START_MATCH", Value = 32)]
    SINGLE_START_MATCH = 32,
    
    [ProtoBuf.ProtoEnum(Name = @"SINGLE_JOIN", Value = 38)]
    SINGLE_JOIN = 38,
    
    [ProtoBuf.ProtoEnum(Name = @"SWITCH_LEAGUE_RANKING", Value = 40)]
    SWITCH_LEAGUE_RANKING = 40,
    
    [ProtoBuf.ProtoEnum(Name = @"CHAOS_PAGE", Value = 56)]
    CHAOS_PAGE = 56,
    
    [ProtoBuf.ProtoEnum(Name = @"CHAOS_REWARD", Value = 58)]
    CHAOS_REWARD = 58,
    
    [ProtoBuf.ProtoEnum(Name = @"CHAOS_MATCH", Value = 60)]
    CHAOS_MATCH = 60,
    
    /// <summary>
    /// The numbers are sparse, so casting an unlisted integer such as 1 gives an Id value with no
    /// name.
    /// </summary>
    [ProtoBuf.ProtoEnum(Name = @"CHAOS_LEAVE", Value = 66)]
    CHAOS_LEAVE = 66
  }
}
