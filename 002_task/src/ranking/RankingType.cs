/*
 * Declares the RankingType enum used in protobuf messages, numbering its twelve members 1 through
 * 12 in declaration order. protobuf-net writes the Value from each ProtoEnum attribute, so a new
 * member needs the next unused number rather than a reused one.
 */
namespace ranking
{
  [ProtoBuf.ProtoContract(Name = @"RankingType")]
  public enum RankingType
  {
    
    [ProtoBuf.ProtoEnum(Name = @"LEVEL", Value = 1)]
    LEVEL = 1,
    
    [ProtoBuf.ProtoEnum(Name = @"ROLECOMBAT", Value = 2)]
    ROLECOMBAT = 2,
    
    [ProtoBuf.ProtoEnum(Name = @"PETCOMBAT", Value = 3)]
    PETCOMBAT = 3,
    
    [ProtoBuf.ProtoEnum(Name = @"WANTED", Value = 4)]
    WANTED = 4,
    
    [ProtoBuf.ProtoEnum(Name = @"SINGLEMATCH", Value = 5)]
    SINGLEMATCH = 5,
    
    [ProtoBuf.ProtoEnum(Name = @"TEAMMATCH", Value = 6)]
    TEAMMATCH = 6,
    
    [ProtoBuf.ProtoEnum(Name = @"CHALLENGELIMIT", Value = 7)]
    CHALLENGELIMIT = 7,
    
    [ProtoBuf.ProtoEnum(Name = @"RTMARS", Value = 8)]
    RTMARS = 8,
    
    [ProtoBuf.ProtoEnum(Name = @"RTACTIVITY", Value = 9)]
    RTACTIVITY = 9,
    
    [ProtoBuf.ProtoEnum(Name = @"RANK_ACHIVE_POINT", Value = 10)]
    RANK_ACHIVE_POINT = 10,
    
    [ProtoBuf.ProtoEnum(Name = @"RANK_GLORY", Value = 11)]
    RANK_GLORY = 11,
    
    /// <summary>
    /// This is the highest value in use, so a member added after it would take 13.
    /// </summary>
    [ProtoBuf.ProtoEnum(Name = @"RANK_SAMSARA", Value = 12)]
    RANK_SAMSARA = 12
  }
}
