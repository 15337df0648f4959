/*
 * A protobuf message combining groupId, time and escape_time ints, a repeated list of nested
 * Record messages in field 4, and three reward ints in fields 5 to 7. It also declares a nested
 * enum, RewardStat. Every scalar is optional with a zero default and is omitted when zero. The
 * list is get-only and filled in place on deserialization, so a reused instance must be cleared
 * first or new records append after old ones.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pvp
{
  [Serializable, ProtoContract(Name=@"ContestShowResponse")]
  public class ContestShowResponse : IExtensible
  {
    private int _groupId = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"groupId", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int groupId
    {
      get { return _groupId; }
      set { _groupId = value; }
    }
    private int _time = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"time", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int time
    {
      get { return _time; }
      set { _time = value; }
    }
    private int _escape_time = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"escape_time", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int escape_time
    {
      get { return _escape_time; }
      set { _escape_time = value; }
    }
    /// <summary>
    /// Each Record is encoded as its own length-prefixed sub-message. An empty list writes nothing
    /// and reads back as an empty list, never null.
    /// </summary>
    private readonly List<Record> _records = new List<Record>();
    [ProtoMember(4, Name=@"records", DataFormat = DataFormat.Default)]
    public List<Record> records
    {
      get { return _records; }
    }
    /// <summary>
    /// reward1 to reward3 are plain int fields with varint encoding. If they are meant to hold
    /// RewardStat values, 0, 1 and 2 each encode in one byte, and the zero default also matches
    /// NOT_COMPLETE.
    /// </summary>
    private int _reward1 = default(int);
    [ProtoMember(5, IsRequired = false, Name=@"reward1", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int reward1
    {
      get { return _reward1; }
      set { _reward1 = value; }
    }
    private int _reward2 = default(int);
    [ProtoMember(6, IsRequired = false, Name=@"reward2", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int reward2
    {
      get { return _reward2; }
      set { _reward2 = value; }
    }
    private int _reward3 = default(int);
    [ProtoMember(7, IsRequired = false, Name=@"reward3", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int reward3
    {
      get { return _reward3; }
      set { _reward3 = value; }
    }
    /// <summary>
    /// A nested message whose field numbers 1 to 5 are independent of the outer ones. win defaults
    /// to false, combat and screening and score default to zero, and name defaults to the empty
    /// string. Each is skipped when it holds its default.
    /// </summary>
    [Serializable, ProtoContract(Name=@"Record")]
    public class Record : IExtensible
    {
      private bool _win = default(bool);
      [ProtoMember(1, IsRequired = false, Name=@"win", DataFormat = DataFormat.Default)]
      [DefaultValue(default(bool))]
      public bool win
      {
        get { return _win; }
        set { _win = value; }
      }
      private int _combat = default(int);
      [ProtoMember(2, IsRequired = false, Name=@"combat", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int combat
      {
        get { return _combat; }
        set { _combat = value; }
      }
      private int _screening = default(int);
      [ProtoMember(3, IsRequired = false, Name=@"screening", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int screening
      {
        get { return _screening; }
        set { _screening = value; }
      }
      private string _name = "";
      [ProtoMember(4, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
      [DefaultValue("")]
      public string name
      {
        get { return _name; }
        set { _name = value; }
      }
      private int _score = default(int);
      [ProtoMember(5, IsRequired = false, Name=@"score", DataFormat = DataFormat.TwosComplement)]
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
    /// protobuf-net writes a member of this enum as the varint of its Value. A value outside 0 to 2
    /// has no named member here, so it has no matching name on the wire.
    /// </summary>
    [ProtoContract(Name=@"RewardStat")]
    public enum RewardStat
    {
      [ProtoEnum(Name=@"NOT_COMPLETE", Value=0)]
      NOT_COMPLETE = 0,
      [ProtoEnum(Name=@"CAN_GET", Value=1)]
      CAN_GET = 1,
      [ProtoEnum(Name=@"GOT", Value=2)]
      GOT = 2
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
