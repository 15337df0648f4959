/*
 * Enum of named codes in the gift namespace; the wire carries each member's integer Value, not its
 * name.
 */
using ProtoBuf;
namespace gift
{
  [ProtoContract(Name=@"AckCode")]
  public enum AckCode
  {
    /// <summary>
    /// Each ProtoEnum Value equals the member's C# value. Changing either number changes what is
    /// written and read, while renaming a member does not affect the binary encoding.
    /// </summary>
    [ProtoEnum(Name=@"ask_find_info", Value=1)]
    ask_find_info = 1,
    [ProtoEnum(Name=@"ack_receive", Value=3)]
    ack_receive = 3,
    [ProtoEnum(Name=@"ack_target_list", Value=5)]
    ack_target_list = 5,
    [ProtoEnum(Name=@"ack_target_collect", Value=7)]
    ack_target_collect = 7,
    [ProtoEnum(Name=@"ack_find_gift_vip", Value=9)]
    ack_find_gift_vip = 9,
    [ProtoEnum(Name=@"ack_gift_vip", Value=11)]
    ack_gift_vip = 11,
    /// <summary>
    /// Numbering is sparse: odd steps from 1 to 11, then 21 and 23, then even steps from 32 to 38.
    /// Integers in between, such as 2, have no member and cast to an unnamed value.
    /// </summary>
    [ProtoEnum(Name=@"ask_cat_show", Value=21)]
    ask_cat_show = 21,
    [ProtoEnum(Name=@"ask_cat_purchase", Value=23)]
    ask_cat_purchase = 23,
    [ProtoEnum(Name=@"ask_find_lucky", Value=32)]
    ask_find_lucky = 32,
    [ProtoEnum(Name=@"ask_receive_lucky", Value=34)]
    ask_receive_lucky = 34,
    [ProtoEnum(Name=@"ask_privilege_card_show", Value=36)]
    ask_privilege_card_show = 36,
    [ProtoEnum(Name=@"ask_privilege_card_receive", Value=38)]
    ask_privilege_card_receive = 38,
    [ProtoEnum(Name=@"ask_activity_integral", Value=41)]
    ask_activity_integral = 41,
    [ProtoEnum(Name=@"ask_gold_draw_show", Value=43)]
    ask_gold_draw_show = 43,
    [ProtoEnum(Name=@"ask_gold_draw", Value=45)]
    ask_gold_draw = 45,
    [ProtoEnum(Name=@"ask_receive_normal_lucky", Value=47)]
    ask_receive_normal_lucky = 47,
    [ProtoEnum(Name=@"ask_extra_data_list", Value=51)]
    ask_extra_data_list = 51,
    [ProtoEnum(Name=@"ask_find_exchange_activity", Value=53)]
    ask_find_exchange_activity = 53,
    [ProtoEnum(Name=@"ask_exchange_activity", Value=55)]
    ask_exchange_activity = 55,
    /// <summary>
    /// The last two members step by 2 from 58; a new member needs a value no other member uses.
    /// </summary>
    [ProtoEnum(Name=@"ask_seven_day", Value=58)]
    ask_seven_day = 58,
    [ProtoEnum(Name=@"ask_seven_reward", Value=60)]
    ask_seven_reward = 60
  }
}
