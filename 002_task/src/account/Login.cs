/*
 * A protobuf-net message of seven optional fields numbered 1 to 7: token, device_info, os,
 * extra_info and push_token as strings, and platform and os_type as ints. Each field is found on
 * the wire by its number, not its name, so both sides agree only while the numbers stay as they
 * are.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace account
{
  [Serializable, ProtoContract(Name=@"Login")]
  public class Login : IExtensible
  {
    private string _token = "";
    /// <summary>
    /// A string equal to its DefaultValue, the empty string, is left out when serializing, so an
    /// empty token and a missing token look the same to a reader.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"token", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string token
    {
      get { return _token; }
      set { _token = value; }
    }
    private string _device_info = "";
    [ProtoMember(2, IsRequired = false, Name=@"device_info", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string device_info
    {
      get { return _device_info; }
      set { _device_info = value; }
    }
    private int _platform = default(int);
    /// <summary>
    /// TwosComplement writes a plain varint: a small non-negative value takes one byte, while a
    /// negative int takes ten.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name=@"platform", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int platform
    {
      get { return _platform; }
      set { _platform = value; }
    }
    private int _os_type = default(int);
    [ProtoMember(4, IsRequired = false, Name=@"os_type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int os_type
    {
      get { return _os_type; }
      set { _os_type = value; }
    }
    private string _os = "";
    [ProtoMember(5, IsRequired = false, Name=@"os", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string os
    {
      get { return _os; }
      set { _os = value; }
    }
    private string _extra_info = "";
    [ProtoMember(6, IsRequired = false, Name=@"extra_info", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string extra_info
    {
      get { return _extra_info; }
      set { _extra_info = value; }
    }
    private string _push_token = "";
    [ProtoMember(7, IsRequired = false, Name=@"push_token", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string push_token
    {
      get { return _push_token; }
      set { _push_token = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
