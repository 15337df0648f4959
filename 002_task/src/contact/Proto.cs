/*
 * Enum of protocol numbers for the contact namespace. When serialized, the numbers travel, not the
 * names.
 */
using ProtoBuf;
namespace contact
{
  [ProtoContract(Name=@"Proto")]
  public enum Proto
  {
    /// <summary>
    /// Only zero and odd values are used, with gaps between them. The explicit numbers must stay
    /// fixed, since changing one makes peers decode a different member.
    /// </summary>
    [ProtoEnum(Name=@"FIND_ROLE_FRIENDS_BY_LEVEL", Value=0)]
    FIND_ROLE_FRIENDS_BY_LEVEL = 0,
    [ProtoEnum(Name=@"ADD_FRIEND", Value=3)]
    ADD_FRIEND = 3,
    [ProtoEnum(Name=@"DEL_FRIEND", Value=7)]
    DEL_FRIEND = 7,
    [ProtoEnum(Name=@"REFUSE", Value=9)]
    REFUSE = 9,
    [ProtoEnum(Name=@"SEARCH_FRIEND", Value=11)]
    SEARCH_FRIEND = 11,
    [ProtoEnum(Name=@"FIND_KA_KAO", Value=15)]
    FIND_KA_KAO = 15,
    [ProtoEnum(Name=@"KA_KAO_INVITATION", Value=17)]
    KA_KAO_INVITATION = 17,
    [ProtoEnum(Name=@"KA_KAO_INVITATION_GIFT_GET", Value=19)]
    KA_KAO_INVITATION_GIFT_GET = 19,
    [ProtoEnum(Name=@"KA_KAO_INVITATION_TO_ROLE", Value=21)]
    KA_KAO_INVITATION_TO_ROLE = 21,
    [ProtoEnum(Name=@"KA_KAO_GIVE_GIFT", Value=23)]
    KA_KAO_GIVE_GIFT = 23,
    [ProtoEnum(Name=@"KA_KAO_GET_GIFT", Value=25)]
    KA_KAO_GET_GIFT = 25
  }
}
