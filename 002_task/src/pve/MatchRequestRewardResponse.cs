/*
 * Response holding three repeated fields: a list of per-role records and two int lists.
 * protobuf-net fills these through their getters when reading, and each RoleDetail is written as a
 * length-prefixed nested message under tag 1. The lists have no setters and are created with the
 * object, so they are never null, and an empty list writes nothing.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pve
{
  [Serializable, ProtoContract(Name=@"MatchRequestRewardResponse")]
  public class MatchRequestRewardResponse : IExtensible
  {
    /// <summary>
    /// Deserializing into an existing instance appends to this list rather than replacing it,
    /// because the serializer adds items through the getter.
    /// </summary>
    private readonly List<RoleDetail> _roles = new List<RoleDetail>();
    [ProtoMember(1, Name=@"roles", DataFormat = DataFormat.Default)]
    public List<RoleDetail> roles
    {
      get { return _roles; }
    }
    /// <summary>
    /// Not marked packed, so every element is written under its own tag 2 key. For example, [3, 7]
    /// becomes two separate tag-2 varints.
    /// </summary>
    private readonly List<int> _current = new List<int>();
    [ProtoMember(2, Name=@"current", DataFormat = DataFormat.TwosComplement)]
    public List<int> current
    {
      get { return _current; }
    }
    /// <summary>
    /// Same encoding as current but under tag 3. The two lists are independent, and nothing here
    /// keeps their lengths equal.
    /// </summary>
    private readonly List<int> _first = new List<int>();
    [ProtoMember(3, Name=@"first", DataFormat = DataFormat.TwosComplement)]
    public List<int> first
    {
      get { return _first; }
    }
    /// <summary>
    /// Per-role entry of the roles list. Every field is optional, and default values (0, "", false)
    /// are omitted on the wire.
    /// </summary>
    [Serializable, ProtoContract(Name=@"RoleDetail")]
    public class RoleDetail : IExtensible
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
      /// Starts as an empty string, so a reader that receives no tag 2 gets "" rather than null.
      /// </summary>
      private string _nickname = "";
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
      /// <summary>
      /// A 64-bit value, so damage totals beyond the int range fit. A negative value encodes as a
      /// ten-byte varint.
      /// </summary>
      private long _damage = default(long);
      [ProtoMember(4, IsRequired = false, Name=@"damage", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(long))]
      public long damage
      {
        get { return _damage; }
        set { _damage = value; }
      }
      /// <summary>
      /// Only true is written. A false value and a missing field both read back as false.
      /// </summary>
      private bool _friend = default(bool);
      [ProtoMember(5, IsRequired = false, Name=@"friend", DataFormat = DataFormat.Default)]
      [DefaultValue(default(bool))]
      public bool friend
      {
        get { return _friend; }
        set { _friend = value; }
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
