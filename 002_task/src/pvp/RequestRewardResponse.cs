/*
 * Returns a result summary: a single flag, a winning group number and a list of RoleDetail
 * entries. RoleDetail is nested, so its protobuf name is scoped inside this message. Each entry is
 * written as a length-prefixed submessage under tag 3, in list order.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pvp
{
  [Serializable, ProtoContract(Name=@"RequestRewardResponse")]
  public class RequestRewardResponse : IExtensible
  {
    /// <summary>
    /// is_single defaults to false and is written only when true, as 0x08 0x01.
    /// </summary>
    private bool _is_single = default(bool);
    [ProtoMember(1, IsRequired = false, Name=@"is_single", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool is_single
    {
      get { return _is_single; }
      set { _is_single = value; }
    }
    /// <summary>
    /// Nothing in this type links win_group to the group values inside RoleDetail; any such link
    /// belongs to the code that reads both.
    /// </summary>
    private int _win_group = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"win_group", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int win_group
    {
      get { return _win_group; }
      set { _win_group = value; }
    }
    /// <summary>
    /// Readonly with no setter, so entries are added to this list and decoding appends to it; an
    /// empty list writes nothing.
    /// </summary>
    private readonly List<RoleDetail> _list = new List<RoleDetail>();
    [ProtoMember(3, Name=@"list", DataFormat = DataFormat.Default)]
    public List<RoleDetail> list
    {
      get { return _list; }
    }
    /// <summary>
    /// RoleDetail tags 1 to 8 are separate from the outer message's tags 1 to 3, since each nested
    /// message has its own tag space.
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
      private string _nickname = "";
      [ProtoMember(2, IsRequired = false, Name=@"nickname", DataFormat = DataFormat.Default)]
      [DefaultValue("")]
      public string nickname
      {
        get { return _nickname; }
        set { _nickname = value; }
      }
      /// <summary>
      /// group, kill, dead, score, trophy and denounce are int varints left out at 0, so a row
      /// whose numbers are all zero encodes only role_id and nickname, and only when those differ
      /// from their defaults.
      /// </summary>
      private int _group = default(int);
      [ProtoMember(3, IsRequired = false, Name=@"group", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int group
      {
        get { return _group; }
        set { _group = value; }
      }
      private int _kill = default(int);
      [ProtoMember(4, IsRequired = false, Name=@"kill", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int kill
      {
        get { return _kill; }
        set { _kill = value; }
      }
      private int _dead = default(int);
      [ProtoMember(5, IsRequired = false, Name=@"dead", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int dead
      {
        get { return _dead; }
        set { _dead = value; }
      }
      private int _score = default(int);
      [ProtoMember(6, IsRequired = false, Name=@"score", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int score
      {
        get { return _score; }
        set { _score = value; }
      }
      private int _trophy = default(int);
      [ProtoMember(7, IsRequired = false, Name=@"trophy", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int trophy
      {
        get { return _trophy; }
        set { _trophy = value; }
      }
      private int _denounce = default(int);
      [ProtoMember(8, IsRequired = false, Name=@"denounce", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int denounce
      {
        get { return _denounce; }
        set { _denounce = value; }
      }
      /// <summary>
      /// Each RoleDetail keeps its own extension object, separate from the outer message's at the
      /// end of the class.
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
