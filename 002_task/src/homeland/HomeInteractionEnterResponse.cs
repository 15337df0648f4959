/*
 * Defines a protobuf reply with three independent repeated fields: roles of RoleInfo under field
 * 1, infos of Info under field 2 and logs of Log under field 3. Each list is get-only, and
 * decoding appends one nested message per occurrence of its field number, so the three lists may
 * interleave on the wire and still land correctly. Nested messages carry only varint ints, 64-bit
 * ids and strings, each omitted when zero or empty, and each level keeps unknown fields in its own
 * extensionObject.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace homeland
{
  [Serializable, ProtoContract(Name=@"HomeInteractionEnterResponse")]
  public class HomeInteractionEnterResponse : IExtensible
  {
    /// <summary>
    /// Never null; an empty roles list writes nothing, so receivers see an empty list whether none
    /// existed or none were sent.
    /// </summary>
    private readonly List<RoleInfo> _roles = new List<RoleInfo>();
    [ProtoMember(1, Name=@"roles", DataFormat = DataFormat.Default)]
    public List<RoleInfo> roles
    {
      get { return _roles; }
    }
    private readonly List<Info> _infos = new List<Info>();
    [ProtoMember(2, Name=@"infos", DataFormat = DataFormat.Default)]
    public List<Info> infos
    {
      get { return _infos; }
    }
    /// <summary>
    /// Filled in wire order, so log entries keep the order in which the sender wrote them.
    /// </summary>
    private readonly List<Log> _logs = new List<Log>();
    [ProtoMember(3, Name=@"logs", DataFormat = DataFormat.Default)]
    public List<Log> logs
    {
      get { return _logs; }
    }
    /// <summary>
    /// Per-role entry with a 64-bit id, a name and three int attributes at fields 1 to 5.
    /// </summary>
    [Serializable, ProtoContract(Name=@"RoleInfo")]
    public class RoleInfo : IExtensible
    {
      private long _id = default(long);
      [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(long))]
      public long id
      {
        get { return _id; }
        set { _id = value; }
      }
      /// <summary>
      /// Defaults to empty rather than null, so a missing name field decodes as an empty string.
      /// </summary>
      private string _name = string.Empty;
      [ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
      [DefaultValue("")]
      public string name
      {
        get { return _name; }
        set { _name = value; }
      }
      private int _level = default(int);
      [ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int level
      {
        get { return _level; }
        set { _level = value; }
      }
      private int _home_level = default(int);
      [ProtoMember(4, IsRequired = false, Name=@"home_level", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int home_level
      {
        get { return _home_level; }
        set { _home_level = value; }
      }
      private int _career = default(int);
      [ProtoMember(5, IsRequired = false, Name=@"career", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int career
      {
        get { return _career; }
        set { _career = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Triple of ints at fields 1 to 3; number and max are stored as given with no checked relation
    /// between them, so number may exceed max.
    /// </summary>
    [Serializable, ProtoContract(Name=@"Info")]
    public class Info : IExtensible
    {
      private int _type = default(int);
      [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int type
      {
        get { return _type; }
        set { _type = value; }
      }
      private int _number = default(int);
      [ProtoMember(2, IsRequired = false, Name=@"number", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int number
      {
        get { return _number; }
        set { _number = value; }
      }
      private int _max = default(int);
      [ProtoMember(3, IsRequired = false, Name=@"max", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int max
      {
        get { return _max; }
        set { _max = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Entry pairing an int type with a string name; a zero type is not transmitted and reads back
    /// as zero.
    /// </summary>
    [Serializable, ProtoContract(Name=@"Log")]
    public class Log : IExtensible
    {
      private int _type = default(int);
      [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int type
      {
        get { return _type; }
        set { _type = value; }
      }
      private string _name = string.Empty;
      [ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
      [DefaultValue("")]
      public string name
      {
        get { return _name; }
        set { _name = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Holds unknown top-level fields so they are re-emitted if this reply is serialized again.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
