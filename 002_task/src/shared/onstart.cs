/*
 * Protobuf-net message with six fields: two required strings (tags 2 and 3) and four optional
 * values that default to an empty string or 0. An optional field equal to its DefaultValue is
 * skipped when writing. An absent field keeps its initializer when read, so each initializer and
 * its attribute must stay equal.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace shared
{
  [Serializable, ProtoContract(Name=@"OnStart")]
  public class OnStart : IExtensible
  {
    public OnStart() {}
    
    /// <summary>
    /// The initializer matches DefaultValue(""), so an unset duid is neither sent nor null after
    /// reading.
    /// </summary>
    private string _duid = string.Empty;
    [ProtoMember(1, IsRequired = false, Name=@"duid", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string duid
    {
      get { return _duid; }
      set { _duid = value; }
    }
    /// <summary>
    /// Required with no initializer, so it stays null until assigned; the same holds for db_md5.
    /// </summary>
    private string _version;
    [ProtoMember(2, IsRequired = true, Name=@"version", DataFormat = DataFormat.Default)]
    public string version
    {
      get { return _version; }
      set { _version = value; }
    }
    private string _db_md5;
    [ProtoMember(3, IsRequired = true, Name=@"db_md5", DataFormat = DataFormat.Default)]
    public string db_md5
    {
      get { return _db_md5; }
      set { _db_md5 = value; }
    }
    /// <summary>
    /// Attribute order here is reversed from duid's, but that makes no difference; the behavior is
    /// the same empty-string default.
    /// </summary>
    private string _dll_md5 = string.Empty;
    [DefaultValue("")]
    [ProtoMember(4, IsRequired = false, Name=@"dll_md5", DataFormat = DataFormat.Default)]
    public string dll_md5
    {
      get { return _dll_md5; }
      set { _dll_md5 = value; }
    }
    /// <summary>
    /// Varint under tag 5. On the wire, a server_id of 0 cannot be told apart from one that was
    /// never set, and the same is true of platform_id.
    /// </summary>
    private int _server_id = default(int);
    [ProtoMember(5, IsRequired = false, Name=@"server_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int server_id
    {
      get { return _server_id; }
      set { _server_id = value; }
    }
    private int _platform_id = default(int);
    [DefaultValue(default(int))]
    [ProtoMember(6, IsRequired = false, Name=@"platform_id", DataFormat = DataFormat.TwosComplement)]
    public int platform_id
    {
      get { return _platform_id; }
      set { _platform_id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
