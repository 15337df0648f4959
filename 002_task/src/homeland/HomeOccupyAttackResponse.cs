/*
 * Returns the result of an occupy attack as protobuf-net fields: a defend_name, two role ids, an
 * ordered list of HurtInfo entries and two pet lists. The pet lists reuse the HomePet type nested
 * in HomeOccupyEnterResponse, so changing HomePet's fields changes this message's wire format too.
 * Every list is filled through its readonly getter on read, so entries are appended in wire order.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace homeland
{
  [Serializable, ProtoContract(Name=@"HomeOccupyAttackResponse")]
  public class HomeOccupyAttackResponse : IExtensible
  {
    private string _defend_name = string.Empty;
    [ProtoMember(1, IsRequired = false, Name=@"defend_name", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string defend_name
    {
      get { return _defend_name; }
      set { _defend_name = value; }
    }
    /// <summary>
    /// first_id and win_id are separate long varints. Each reads as 0 when not sent, so 0 cannot be
    /// told apart from absent.
    /// </summary>
    private long _first_id = default(long);
    [ProtoMember(2, IsRequired = false, Name=@"first_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long first_id
    {
      get { return _first_id; }
      set { _first_id = value; }
    }
    private long _win_id = default(long);
    [ProtoMember(3, IsRequired = false, Name=@"win_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long win_id
    {
      get { return _win_id; }
      set { _win_id = value; }
    }
    /// <summary>
    /// Each HurtInfo is written as a separate length-prefixed field 4 record, and list order is
    /// kept through a round trip.
    /// </summary>
    private readonly List<HurtInfo> _hurts = new List<HurtInfo>();
    [ProtoMember(4, Name=@"hurts", DataFormat = DataFormat.Default)]
    public List<HurtInfo> hurts
    {
      get { return _hurts; }
    }
    /// <summary>
    /// Typed as HomeOccupyEnterResponse.HomePet, so this class depends on that nested class staying
    /// public.
    /// </summary>
    private readonly List<HomeOccupyEnterResponse.HomePet> _self_pets = new List<HomeOccupyEnterResponse.HomePet>();
    [ProtoMember(5, Name=@"self_pets", DataFormat = DataFormat.Default)]
    public List<HomeOccupyEnterResponse.HomePet> self_pets
    {
      get { return _self_pets; }
    }
    /// <summary>
    /// Field 6 is written after self_pets. With both lists empty, nothing beyond fields 1 to 3 is
    /// written.
    /// </summary>
    private readonly List<HomeOccupyEnterResponse.HomePet> _defend_pets = new List<HomeOccupyEnterResponse.HomePet>();
    [ProtoMember(6, Name=@"defend_pets", DataFormat = DataFormat.Default)]
    public List<HomeOccupyEnterResponse.HomePet> defend_pets
    {
      get { return _defend_pets; }
    }
    /// <summary>
    /// A nested message of nine optional fields. Any field left at 0 or false is not written, so an
    /// all-default HurtInfo still appears in hurts as a zero-length entry.
    /// </summary>
    [Serializable, ProtoContract(Name=@"HurtInfo")]
    public class HurtInfo : IExtensible
    {
      private int _attack_id = default(int);
      [ProtoMember(1, IsRequired = false, Name=@"attack_id", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int attack_id
      {
        get { return _attack_id; }
        set { _attack_id = value; }
      }
      private int _attack_blood = default(int);
      [ProtoMember(2, IsRequired = false, Name=@"attack_blood", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int attack_blood
      {
        get { return _attack_blood; }
        set { _attack_blood = value; }
      }
      private int _defense_id = default(int);
      [ProtoMember(3, IsRequired = false, Name=@"defense_id", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int defense_id
      {
        get { return _defense_id; }
        set { _defense_id = value; }
      }
      /// <summary>
      /// These are signed 32-bit varints. With TwosComplement a negative value such as -1 takes ten
      /// bytes, while a small positive value takes one.
      /// </summary>
      private int _defense_blood = default(int);
      [ProtoMember(4, IsRequired = false, Name=@"defense_blood", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int defense_blood
      {
        get { return _defense_blood; }
        set { _defense_blood = value; }
      }
      private int _hurt = default(int);
      [ProtoMember(5, IsRequired = false, Name=@"hurt", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int hurt
      {
        get { return _hurt; }
        set { _hurt = value; }
      }
      /// <summary>
      /// The three bools each encode as a varint 0 or 1. Only true is sent, since false equals the
      /// DefaultValue.
      /// </summary>
      private bool _is_double = default(bool);
      [ProtoMember(6, IsRequired = false, Name=@"is_double", DataFormat = DataFormat.Default)]
      [DefaultValue(default(bool))]
      public bool is_double
      {
        get { return _is_double; }
        set { _is_double = value; }
      }
      private bool _is_lose = default(bool);
      [ProtoMember(7, IsRequired = false, Name=@"is_lose", DataFormat = DataFormat.Default)]
      [DefaultValue(default(bool))]
      public bool is_lose
      {
        get { return _is_lose; }
        set { _is_lose = value; }
      }
      /// <summary>
      /// A 32-bit int that reads as 0 when absent, so a round of 0 looks the same as no round sent.
      /// </summary>
      private int _round = default(int);
      [ProtoMember(8, IsRequired = false, Name=@"round", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int round
      {
        get { return _round; }
        set { _round = value; }
      }
      private bool _is_self = default(bool);
      [ProtoMember(9, IsRequired = false, Name=@"is_self", DataFormat = DataFormat.Default)]
      [DefaultValue(default(bool))]
      public bool is_self
      {
        get { return _is_self; }
        set { _is_self = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Keeps fields with undeclared tags so they are not lost when the message is read and written
    /// again.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
