/*
 * Sub-ids 2, 4 and 6 for enter, click and reset. Their explicit values, not their order, go on the
 * wire.
 */
namespace lucky
{
  [ProtoBuf.ProtoContract(Name = @"LuckyCardSubId")]
  public enum LuckyCardSubId
  {
    
    [ProtoBuf.ProtoEnum(Name = @"SubLuckyCardEnter", Value = 2)]
    SubLuckyCardEnter = 2,
    
    [ProtoBuf.ProtoEnum(Name = @"SubLuckyCardClick", Value = 4)]
    SubLuckyCardClick = 4,
    
    [ProtoBuf.ProtoEnum(Name = @"SubLuckyCardReset", Value = 6)]
    SubLuckyCardReset = 6
  }
}
