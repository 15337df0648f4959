/*
 * Defines a protobuf reply whose single optional field wraps an Info message, which in turn nests
 * repeated Member entries for two sides, two GroupInfo summaries and two int timers.
 * Deserialization walks this tree top down: protobuf-net creates Info only when field 1 is
 * present, fills the get-only lists by appending, and builds each GroupInfo only when its field
 * arrives. Every scalar is varint-encoded and skipped when equal to its default, so a zero or
 * empty value and an absent one read back the same. Each level keeps its own extensionObject for
 * unknown fields.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace guild
{
  [Serializable, ProtoContract(Name=@"ChallengeJoinResponse")]
  public class ChallengeJoinResponse : IExtensible
  {
    /// <summary>
    /// Stays null when the message has no field 1, so callers must check it before reading member
    /// lists or group data.
    /// </summary>
    private Info _info = null;
    [ProtoMember(1, IsRequired = false, Name=@"info", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public Info info
    {
      get { return _info; }
      set { _info = value; }
    }
    /// <summary>
    /// Holds both sides of a challenge: the member lists use field numbers 1 and 2, the group
    /// summaries 3 and 4, and the two timers 5 and 6.
    /// </summary>
    [Serializable, ProtoContract(Name=@"Info")]
    public class Info : IExtensible
    {
      /// <summary>
      /// Read-only reference with no setter: protobuf-net appends decoded Member entries to this
      /// existing list, one per occurrence of field 1, so an empty list means none were sent.
      /// </summary>
      private readonly List<Member> _member_target = new List<Member>();
      [ProtoMember(1, Name=@"member_target", DataFormat = DataFormat.Default)]
      public List<Member> member_target
      {
        get { return _member_target; }
      }
      /// <summary>
      /// Same append-on-read rule as member_target, under field 2; deserializing into an instance
      /// that already holds entries adds to them, since the list is never cleared.
      /// </summary>
      private readonly List<Member> _member_self = new List<Member>();
      [ProtoMember(2, Name=@"member_self", DataFormat = DataFormat.Default)]
      public List<Member> member_self
      {
        get { return _member_self; }
      }
      /// <summary>
      /// Null unless field 3 is present; group_right under field 4 follows the same rule, so either
      /// side may be missing independently of the other.
      /// </summary>
      private GroupInfo _group_left = null;
      [ProtoMember(3, IsRequired = false, Name=@"group_left", DataFormat = DataFormat.Default)]
      [DefaultValue(null)]
      public GroupInfo group_left
      {
        get { return _group_left; }
        set { _group_left = value; }
      }
      private GroupInfo _group_right = null;
      [ProtoMember(4, IsRequired = false, Name=@"group_right", DataFormat = DataFormat.Default)]
      [DefaultValue(null)]
      public GroupInfo group_right
      {
        get { return _group_right; }
        set { _group_right = value; }
      }
      /// <summary>
      /// TwosComplement means a plain varint: a negative value such as -1 costs ten bytes on the
      /// wire, while zero is not written at all.
      /// </summary>
      private int _challenge_time = default(int);
      [ProtoMember(5, IsRequired = false, Name=@"challenge_time", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int challenge_time
      {
        get { return _challenge_time; }
        set { _challenge_time = value; }
      }
      /// <summary>
      /// Encoded like challenge_time; because of the zero DefaultValue, an escape_time of zero
      /// cannot be told apart from one the sender omitted.
      /// </summary>
      private int _escape_time = default(int);
      [ProtoMember(6, IsRequired = false, Name=@"escape_time", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int escape_time
      {
        get { return _escape_time; }
        set { _escape_time = value; }
      }
      /// <summary>
      /// Per-player entry used by both member lists; its seven optional fields are independent, so
      /// any subset of them may arrive.
      /// </summary>
      [Serializable, ProtoContract(Name=@"Member")]
      public class Member : IExtensible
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
        /// Starts as an empty string so a missing field 2 reads as empty rather than null; an empty
        /// nickname is likewise not written.
        /// </summary>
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
        private int _star = default(int);
        [ProtoMember(5, IsRequired = false, Name=@"star", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int star
        {
          get { return _star; }
          set { _star = value; }
        }
        private int _score = default(int);
        [ProtoMember(6, IsRequired = false, Name=@"score", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int score
        {
          get { return _score; }
          set { _score = value; }
        }
        private int _times = default(int);
        [ProtoMember(7, IsRequired = false, Name=@"times", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int times
        {
          get { return _times; }
          set { _times = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      }
      /// <summary>
      /// Per-side summary with a string name and three int counters at fields 1 to 4, each omitted
      /// from the wire when empty or zero.
      /// </summary>
      [Serializable, ProtoContract(Name=@"GroupInfo")]
      public class GroupInfo : IExtensible
      {
        private string _name = string.Empty;
        [ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
          get { return _name; }
          set { _name = value; }
        }
        private int _score = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int score
        {
          get { return _score; }
          set { _score = value; }
        }
        private int _challenge_number = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"challenge_number", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int challenge_number
        {
          get { return _challenge_number; }
          set { _challenge_number = value; }
        }
        private int _all_member = default(int);
        [ProtoMember(4, IsRequired = false, Name=@"all_member", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int all_member
        {
          get { return _all_member; }
          set { _all_member = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
      }
      /// <summary>
      /// Captures fields of Info that this class does not declare, so they are written back
      /// unchanged if the object is serialized again.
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
