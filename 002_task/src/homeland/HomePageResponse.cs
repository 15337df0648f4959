/*
 * Describes a role's home page as a protobuf-net message: scalar role fields, a list of FieldInfo
 * entries, two chest timers, a list of OccupyInfo entries and an optional OwnInfo. The three
 * nested classes are written as length-prefixed sub-messages under tags 7, 10 and 11. Lists are
 * filled by appending through their readonly getters, while own is set as a whole, so own stays
 * null unless the sender wrote field 11.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace homeland
{
  [Serializable, ProtoContract(Name=@"HomePageResponse")]
  public class HomePageResponse : IExtensible
  {
    /// <summary>
    /// Field 1 carries the page's role_id. Nothing ties it to own.role_id, so the two may differ.
    /// </summary>
    private long _role_id = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"role_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long role_id
    {
      get { return _role_id; }
      set { _role_id = value; }
    }
    private string _nickname = string.Empty;
    [ProtoMember(2, IsRequired = false, Name=@"nickname", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string nickname
    {
      get { return _nickname; }
      set { _nickname = value; }
    }
    private int _career = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"career", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int career
    {
      get { return _career; }
      set { _career = value; }
    }
    private int _level = default(int);
    [ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _exp = default(int);
    [ProtoMember(5, IsRequired = false, Name=@"exp", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    /// <summary>
    /// This top-level status and FieldInfo.status are separate fields with the same name. Each is a
    /// plain int read as 0 when absent.
    /// </summary>
    private int _status = default(int);
    [ProtoMember(6, IsRequired = false, Name=@"status", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int status
    {
      get { return _status; }
      set { _status = value; }
    }
    /// <summary>
    /// Each FieldInfo goes out as a separate field 7 entry with key byte 0x3A, which is (7 &lt;&lt;
    /// 3) | 2. List order is kept.
    /// </summary>
    private readonly List<FieldInfo> _field_list = new List<FieldInfo>();
    [ProtoMember(7, Name=@"field_list", DataFormat = DataFormat.Default)]
    public List<FieldInfo> field_list
    {
      get { return _field_list; }
    }
    /// <summary>
    /// chest_time and chest_max_time are independent ints. The code keeps no relation between them,
    /// so neither is clamped to the other.
    /// </summary>
    private int _chest_time = default(int);
    [ProtoMember(8, IsRequired = false, Name=@"chest_time", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int chest_time
    {
      get { return _chest_time; }
      set { _chest_time = value; }
    }
    private int _chest_max_time = default(int);
    [ProtoMember(9, IsRequired = false, Name=@"chest_max_time", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int chest_max_time
    {
      get { return _chest_max_time; }
      set { _chest_max_time = value; }
    }
    /// <summary>
    /// Field 10 uses a key of 82, which is (10 &lt;&lt; 3) | 2. An OccupyInfo with career 0 is
    /// still sent as a zero-length entry, so the list count survives.
    /// </summary>
    private readonly List<OccupyInfo> _occupys = new List<OccupyInfo>();
    [ProtoMember(10, Name=@"occupys", DataFormat = DataFormat.Default)]
    public List<OccupyInfo> occupys
    {
      get { return _occupys; }
    }
    /// <summary>
    /// Defaults to null and has DefaultValue(null), so a null own writes nothing and a reader gets
    /// null back. Callers must check it before reading its members.
    /// </summary>
    private OwnInfo _own = null;
    [ProtoMember(11, IsRequired = false, Name=@"own", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public OwnInfo own
    {
      get { return _own; }
      set { _own = value; }
    }
    /// <summary>
    /// One entry of field_list, made of four ints, each omitted when 0. An entry whose field_id is
    /// 0 cannot be told from one with no field_id.
    /// </summary>
    [Serializable, ProtoContract(Name=@"FieldInfo")]
    public class FieldInfo : IExtensible
    {
      private int _field_id = default(int);
      [ProtoMember(1, IsRequired = false, Name=@"field_id", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int field_id
      {
        get { return _field_id; }
        set { _field_id = value; }
      }
      /// <summary>
      /// Separate from the page-level status. Each FieldInfo carries its own value, read as 0 when
      /// absent.
      /// </summary>
      private int _status = default(int);
      [ProtoMember(2, IsRequired = false, Name=@"status", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int status
      {
        get { return _status; }
        set { _status = value; }
      }
      private int _seed_id = default(int);
      [ProtoMember(3, IsRequired = false, Name=@"seed_id", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int seed_id
      {
        get { return _seed_id; }
        set { _seed_id = value; }
      }
      /// <summary>
      /// Like the other time-style ints here, seed_at is 32-bit, so values above 2147483647 cannot
      /// be stored.
      /// </summary>
      private int _seed_at = default(int);
      [ProtoMember(4, IsRequired = false, Name=@"seed_at", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int seed_at
      {
        get { return _seed_at; }
        set { _seed_at = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Holds only career. Unknown tags that a sender adds land in the extension object rather than
    /// being lost.
    /// </summary>
    [Serializable, ProtoContract(Name=@"OccupyInfo")]
    public class OccupyInfo : IExtensible
    {
      private int _career = default(int);
      [ProtoMember(1, IsRequired = false, Name=@"career", DataFormat = DataFormat.TwosComplement)]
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
    /// Set as a whole object rather than appended to. Its role_id and name are separate from the
    /// page's own role_id and nickname, and nothing here keeps them in step.
    /// </summary>
    [Serializable, ProtoContract(Name=@"OwnInfo")]
    public class OwnInfo : IExtensible
    {
      private long _role_id = default(long);
      [ProtoMember(1, IsRequired = false, Name=@"role_id", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(long))]
      public long role_id
      {
        get { return _role_id; }
        set { _role_id = value; }
      }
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
      private int _career = default(int);
      [ProtoMember(4, IsRequired = false, Name=@"career", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int career
      {
        get { return _career; }
        set { _career = value; }
      }
      /// <summary>
      /// A 32-bit int that reads as 0 when absent.
      /// </summary>
      private int _time = default(int);
      [ProtoMember(5, IsRequired = false, Name=@"time", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int time
      {
        get { return _time; }
        set { _time = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Stays null until protobuf-net requests it with createIfMissing true, then holds any
    /// unrecognised fields of the page message.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
