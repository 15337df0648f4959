/*
 * A protobuf-net message holding a list of rival entries, each with a role id, nickname, career,
 * vip, rank and level; protobuf-net appends one RivalInfo per decoded tag 1 record.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace wanted
{
  [Serializable, ProtoContract(Name=@"RefreshResponse")]
  public class RefreshResponse : IExtensible
  {
    /// <summary>
    /// Never null and read-only; decoding into a fresh instance fills it, while merging again into
    /// the same instance appends to the existing entries rather than replacing them.
    /// </summary>
    private readonly List<RivalInfo> _list = new List<RivalInfo>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<RivalInfo> list
    {
      get { return _list; }
    }
    /// <summary>
    /// All six fields are optional and skipped at their defaults, so a rival with only a nickname
    /// under 128 bytes encodes to one tag, one length byte and the text.
    /// </summary>
    [Serializable, ProtoContract(Name=@"RivalInfo")]
    public class RivalInfo : IExtensible
    {
      private long _role_id = default(long);
      [ProtoMember(1, IsRequired = false, Name=@"role_id", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(long))]
      public long role_id
      {
        get { return _role_id; }
        set { _role_id = value; }
      }
      private string _nickname = string.Empty;
      /// <summary>
      /// Starts as string.Empty, and an empty nickname is not written.
      /// </summary>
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
      private int _vip = default(int);
      [ProtoMember(4, IsRequired = false, Name=@"vip", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int vip
      {
        get { return _vip; }
        set { _vip = value; }
      }
      private int _rank = default(int);
      /// <summary>
      /// A rank or level of 0 is omitted; a rank of 5 takes one varint byte after its tag.
      /// </summary>
      [ProtoMember(5, IsRequired = false, Name=@"rank", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int rank
      {
        get { return _rank; }
        set { _rank = value; }
      }
      private int _level = default(int);
      [ProtoMember(6, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int level
      {
        get { return _level; }
        set { _level = value; }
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
