/*
 * Defines a protobuf reply carrying a repeated list of nested FriendInfo messages, one per
 * occurrence of field 1. Each FriendInfo has a 64-bit role_id, a nickname and four int fields,
 * level, home_level, status and career, all varint-encoded and omitted when zero or empty.
 * Deserialization appends entries to the existing get-only list and fills each entry's fields by
 * number.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace homeland
{
  [Serializable, ProtoContract(Name=@"FriendListResponse")]
  public class FriendListResponse : IExtensible
  {
    /// <summary>
    /// Readonly and without a setter, so callers add to it rather than assign it; an empty list
    /// sends nothing on the wire.
    /// </summary>
    private readonly List<FriendInfo> _list = new List<FriendInfo>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<FriendInfo> list
    {
      get { return _list; }
    }
    [Serializable, ProtoContract(Name=@"FriendInfo")]
    public class FriendInfo : IExtensible
    {
      private long _role_id = default(long);
      [ProtoMember(1, IsRequired = false, Name=@"role_id", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(long))]
      public long role_id
      {
        get { return _role_id; }
        set { _role_id = value; }
      }
      /// <summary>
      /// Defaults to the empty string so a missing field 2 reads as empty, not null.
      /// </summary>
      private string _nickname = string.Empty;
      [ProtoMember(2, IsRequired = false, Name=@"nickname", DataFormat = DataFormat.Default)]
      [DefaultValue("")]
      public string nickname
      {
        get { return _nickname; }
        set { _nickname = value; }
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
      /// <summary>
      /// A plain int whose zero value is not sent, so a receiver sees zero whether it was set to
      /// zero or never set.
      /// </summary>
      private int _status = default(int);
      [ProtoMember(5, IsRequired = false, Name=@"status", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int status
      {
        get { return _status; }
        set { _status = value; }
      }
      private int _career = default(int);
      [ProtoMember(6, IsRequired = false, Name=@"career", DataFormat = DataFormat.TwosComplement)]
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
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
