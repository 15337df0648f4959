/*
 * A protobuf message that combines a repeated list of Ranking entries, top-level score and kills
 * counts, a repeated list of Log entries, two reward values and an escape_time. Ranking and Log
 * are nested messages with their own field numbers and extension objects. Each one is encoded as a
 * length-prefixed sub-message inside outer field 1 or field 4. Every scalar is optional with a
 * zero default, so a zero is not written and reads back as zero, and a reader cannot tell an
 * explicit zero from an absent field.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pvp
{
  [Serializable, ProtoContract(Name=@"ChaosPageResponse")]
  public class ChaosPageResponse : IExtensible
  {
    /// <summary>
    /// The list is created once and exposed only through a get-only property. On deserialization
    /// protobuf-net adds items to this same instance, so callers add or clear items rather than
    /// assign a new list. An empty list writes nothing. Reading into an object that already has
    /// items appends to them.
    /// </summary>
    private readonly List<Ranking> _rankings = new List<Ranking>();
    [ProtoMember(1, Name=@"rankings", DataFormat = DataFormat.Default)]
    public List<Ranking> rankings
    {
      get { return _rankings; }
    }
    private int _score = default(int);
    /// <summary>
    /// TwosComplement encodes the value as a plain varint. Small non-negative values take one or
    /// two bytes. A negative value such as -1 is sign-extended to 64 bits and takes ten bytes.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }
    private int _kills = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"kills", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int kills
    {
      get { return _kills; }
      set { _kills = value; }
    }
    private readonly List<Log> _logs = new List<Log>();
    [ProtoMember(4, Name=@"logs", DataFormat = DataFormat.Default)]
    public List<Log> logs
    {
      get { return _logs; }
    }
    /// <summary>
    /// Fields 5 and 6 are independent ints identified on the wire by number, not by name. Renaming
    /// them leaves the encoding unchanged, but renumbering breaks agreement with the peer that
    /// reads them.
    /// </summary>
    private int _reward_1 = default(int);
    [ProtoMember(5, IsRequired = false, Name=@"reward_1", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int reward_1
    {
      get { return _reward_1; }
      set { _reward_1 = value; }
    }
    private int _reward_2 = default(int);
    [ProtoMember(6, IsRequired = false, Name=@"reward_2", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int reward_2
    {
      get { return _reward_2; }
      set { _reward_2 = value; }
    }
    /// <summary>
    /// Field 7 follows the same rule as the other scalars: a zero is omitted and an absent field
    /// reads as zero.
    /// </summary>
    private int _escape_time = default(int);
    [ProtoMember(7, IsRequired = false, Name=@"escape_time", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int escape_time
    {
      get { return _escape_time; }
      set { _escape_time = value; }
    }
    /// <summary>
    /// The element type of the rankings list. Its numeric fields are 64-bit longs, unlike the int
    /// fields of the outer message and of Log. A value beyond the int range round-trips here but
    /// would not fit if copied into the outer score or kills.
    /// </summary>
    [Serializable, ProtoContract(Name=@"Ranking")]
    public class Ranking : IExtensible
    {
      private long _role_id = default(long);
      [ProtoMember(1, IsRequired = false, Name=@"role_id", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(long))]
      public long role_id
      {
        get { return _role_id; }
        set { _role_id = value; }
      }
      private long _ranking = default(long);
      [ProtoMember(2, IsRequired = false, Name=@"ranking", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(long))]
      public long ranking
      {
        get { return _ranking; }
        set { _ranking = value; }
      }
      /// <summary>
      /// The initializer makes this default to the empty string rather than null, so an absent
      /// field reads back as the empty string. protobuf-net skips a null string when writing.
      /// </summary>
      private string _nickname = "";
      [ProtoMember(3, IsRequired = false, Name=@"nickname", DataFormat = DataFormat.Default)]
      [DefaultValue("")]
      public string nickname
      {
        get { return _nickname; }
        set { _nickname = value; }
      }
      private long _score = default(long);
      [ProtoMember(4, IsRequired = false, Name=@"score", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(long))]
      public long score
      {
        get { return _score; }
        set { _score = value; }
      }
      private long _kills = default(long);
      [ProtoMember(5, IsRequired = false, Name=@"kills", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(long))]
      public long kills
      {
        get { return _kills; }
        set { _kills = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// The element type of the logs list, with four int fields numbered 1 to 4. Field numbers
    /// restart inside each nested message, so Log's field 1 has no link to the outer message's
    /// field 1.
    /// </summary>
    [Serializable, ProtoContract(Name=@"Log")]
    public class Log : IExtensible
    {
      private int _number = default(int);
      [ProtoMember(1, IsRequired = false, Name=@"number", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int number
      {
        get { return _number; }
        set { _number = value; }
      }
      private int _kills = default(int);
      [ProtoMember(2, IsRequired = false, Name=@"kills", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int kills
      {
        get { return _kills; }
        set { _kills = value; }
      }
      private int _dead = default(int);
      [ProtoMember(3, IsRequired = false, Name=@"dead", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int dead
      {
        get { return _dead; }
        set { _dead = value; }
      }
      private int _score = default(int);
      [ProtoMember(4, IsRequired = false, Name=@"score", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int score
      {
        get { return _score; }
        set { _score = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Holds unknown fields met while reading the outer message. Extensible.GetExtensionObject
    /// creates it on first use when createIfMissing is true; otherwise it returns the stored value,
    /// which may be null.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
