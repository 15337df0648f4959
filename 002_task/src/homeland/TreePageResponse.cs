/*
 * A reply describing one role's tree: role_id, nickname, level and exp, then four bless-related
 * ints, as fields 1 to 8 in order. Every field is optional and omitted at its default, so an
 * all-zero reply with an empty nickname encodes to zero bytes.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace homeland
{
  [Serializable, ProtoContract(Name=@"TreePageResponse")]
  public class TreePageResponse : IExtensible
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
    /// Starts as string.Empty rather than null, so a reply without field 2 still gives a non-null
    /// nickname.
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
    private int _exp = default(int);
    [ProtoMember(4, IsRequired = false, Name=@"exp", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    /// <summary>
    /// bless, bless_times, bless_other and bless_escape_time are independent ints. No check ties
    /// one to another, so a reader sees whatever the sender set.
    /// </summary>
    private int _bless = default(int);
    [ProtoMember(5, IsRequired = false, Name=@"bless", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int bless
    {
      get { return _bless; }
      set { _bless = value; }
    }
    private int _bless_times = default(int);
    [ProtoMember(6, IsRequired = false, Name=@"bless_times", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int bless_times
    {
      get { return _bless_times; }
      set { _bless_times = value; }
    }
    private int _bless_other = default(int);
    [ProtoMember(7, IsRequired = false, Name=@"bless_other", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int bless_other
    {
      get { return _bless_other; }
      set { _bless_other = value; }
    }
    private int _bless_escape_time = default(int);
    [ProtoMember(8, IsRequired = false, Name=@"bless_escape_time", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int bless_escape_time
    {
      get { return _bless_escape_time; }
      set { _bless_escape_time = value; }
    }
    /// <summary>
    /// Keeps unrecognised fields so a reply can be read and rewritten without losing them.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
