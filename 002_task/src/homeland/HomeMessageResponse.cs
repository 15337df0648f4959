/*
 * Carries a role's message board state in protobuf-net form: three scalar fields plus a repeated
 * list of nested MessageLog entries, each holding a poster's details and text. On deserialize,
 * protobuf-net fills logs by calling its getter and adding to the existing list, so the list is
 * never replaced and needs no setter. Scalars equal to their defaults are skipped on write and
 * read back as those defaults, so a reader cannot tell 0 from absent.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace homeland
{
  [Serializable, ProtoContract(Name=@"HomeMessageResponse")]
  public class HomeMessageResponse : IExtensible
  {
    /// <summary>
    /// Field 1 is a varint: a value of 300 is written as the key byte 0x08 followed by 0xAC 0x02.
    /// Changing the tag number breaks any peer still using 1.
    /// </summary>
    private long _role_id = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"role_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long role_id
    {
      get { return _role_id; }
      set { _role_id = value; }
    }
    private long _popularity = default(long);
    [ProtoMember(2, IsRequired = false, Name=@"popularity", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long popularity
    {
      get { return _popularity; }
      set { _popularity = value; }
    }
    private int _index = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"index", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int index
    {
      get { return _index; }
      set { _index = value; }
    }
    /// <summary>
    /// Readonly, so the same list instance lives as long as the object. An empty list writes
    /// nothing. Each MessageLog is written as its own length-prefixed field 4 entry, in list order.
    /// </summary>
    private readonly List<MessageLog> _logs = new List<MessageLog>();
    [ProtoMember(4, Name=@"logs", DataFormat = DataFormat.Default)]
    public List<MessageLog> logs
    {
      get { return _logs; }
    }
    [Serializable, ProtoContract(Name=@"MessageLog")]
    public class MessageLog : IExtensible
    {
      private int _id = default(int);
      [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int id
      {
        get { return _id; }
        set { _id = value; }
      }
      private long _role_id = default(long);
      [ProtoMember(2, IsRequired = false, Name=@"role_id", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(long))]
      public long role_id
      {
        get { return _role_id; }
        set { _role_id = value; }
      }
      /// <summary>
      /// Initialised to an empty string, so the getter never returns null on a fresh or unsent
      /// object. An empty string matches the DefaultValue and is not written.
      /// </summary>
      private string _nickname = string.Empty;
      [ProtoMember(3, IsRequired = false, Name=@"nickname", DataFormat = DataFormat.Default)]
      [DefaultValue("")]
      public string nickname
      {
        get { return _nickname; }
        set { _nickname = value; }
      }
      private int _career = default(int);
      [ProtoMember(4, IsRequired = false, Name=@"career", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int career
      {
        get { return _career; }
        set { _career = value; }
      }
      private int _level = default(int);
      [ProtoMember(5, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int level
      {
        get { return _level; }
        set { _level = value; }
      }
      private int _vip = default(int);
      [ProtoMember(6, IsRequired = false, Name=@"vip", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int vip
      {
        get { return _vip; }
        set { _vip = value; }
      }
      private string _message = string.Empty;
      [ProtoMember(7, IsRequired = false, Name=@"message", DataFormat = DataFormat.Default)]
      [DefaultValue("")]
      public string message
      {
        get { return _message; }
        set { _message = value; }
      }
      /// <summary>
      /// A signed 32-bit int, so values past 2147483647 cannot be carried here.
      /// </summary>
      private int _created_at = default(int);
      [ProtoMember(8, IsRequired = false, Name=@"created_at", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int created_at
      {
        get { return _created_at; }
        set { _created_at = value; }
      }
      /// <summary>
      /// Holds fields whose tags this class does not declare, so they survive a read and rewrite.
      /// It stays null until protobuf-net asks with createIfMissing true.
      /// </summary>
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
