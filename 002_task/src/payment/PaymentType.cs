/*
 * Declares the protobuf-net PaymentType enum, where each member is serialized as the integer in
 * its ProtoEnum Value, so the numbers 1 to 6 must stay fixed for encoded data to decode the same
 * way.
 */
namespace payment
{
  [ProtoBuf.ProtoContract(Name = @"PaymentType")]
  public enum PaymentType
  {
    
    [ProtoBuf.ProtoEnum(Name = @"PrivilegeCardMonth", Value = 1)]
    PrivilegeCardMonth = 1,
    
    [ProtoBuf.ProtoEnum(Name = @"Common", Value = 2)]
    Common = 2,
    
    [ProtoBuf.ProtoEnum(Name = @"PrivilegeCardQuarter", Value = 3)]
    PrivilegeCardQuarter = 3,
    
    [ProtoBuf.ProtoEnum(Name = @"PrivilegeCardYear", Value = 4)]
    PrivilegeCardYear = 4,
    
    [ProtoBuf.ProtoEnum(Name = @"MIRALIOWebsite", Value = 5)]
    MIRALIOWebsite = 5,
    
    [ProtoBuf.ProtoEnum(Name = @"GrowThFund", Value = 6)]
    GrowThFund = 6
  }
}
