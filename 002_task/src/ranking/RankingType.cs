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
    CHALLENGELIMIT = 7
  }
}
