/*
 * Protobuf message with platform and sign strings and an int buy_id under tags 1 to 3. Empty
 * strings and a zero buy_id are not written.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace payment
{
  [Serializable, ProtoContract(Name=@"CreateOrder")]
  public class CreateOrder : IExtensible
  {
    /// <summary>
    /// platform starts as an empty string, so a reader that finds no tag 1 gets "" rather than
    /// null.
    /// </summary>
    private string _platform = string.Empty;
    [ProtoMember(1, IsRequired = false, Name=@"platform", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string platform
    {
      get { return _platform; }
      set { _platform = value; }
    }
    private int _buy_id = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"buy_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int buy_id
    {
      get { return _buy_id; }
      set { _buy_id = value; }
    }
    /// <summary>
    /// sign is carried as an opaque string; nothing in this type builds or checks it.
    /// </summary>
    private string _sign = string.Empty;
    [ProtoMember(3, IsRequired = false, Name=@"sign", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string sign
    {
      get { return _sign; }
      set { _sign = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
