/*
 * Protobuf-net message whose fields are declared out of tag order. server_time is tag 1 though it
 * comes last in the source, and the tag alone fixes its place on the wire. The optional strings
 * default to empty and are skipped when empty.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace shared
{
  [Serializable, ProtoContract(Name=@"OnStartResponse")]
  public class OnStartResponse : IExtensible
  {
    private string _private_key = string.Empty;
    [ProtoMember(2, IsRequired = false, Name=@"private_key", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string private_key
    {
      get { return _private_key; }
      set { _private_key = value; }
    }
    /// <summary>
    /// The default is true, so only false is ever written. Setting support = false emits tag 3,
    /// while support = true emits nothing, and a reader that finds no tag 3 gets true from the
    /// initializer.
    /// </summary>
    private bool _support = true;
    [ProtoMember(3, IsRequired = false, Name=@"support", DataFormat = DataFormat.Default)]
    [DefaultValue(true)]
    public bool support
    {
      get { return _support; }
      set { _support = value; }
    }
    private string _data_sha1 = string.Empty;
    [ProtoMember(4, IsRequired = false, Name=@"data_sha1", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string data_sha1
    {
      get { return _data_sha1; }
      set { _data_sha1 = value; }
    }
    private string _url = string.Empty;
    [ProtoMember(5, IsRequired = false, Name=@"url", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string url
    {
      get { return _url; }
      set { _url = value; }
    }
    /// <summary>
    /// A required 64-bit varint, written even when 0; protobuf-net emits it first because its tag
    /// is 1.
    /// </summary>
    private long _server_time;
    [ProtoMember(1, IsRequired = true, Name=@"server_time", DataFormat = DataFormat.TwosComplement)]
    public long server_time
    {
      get { return _server_time; }
      set { _server_time = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
