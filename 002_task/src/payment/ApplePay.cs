/*
 * Protobuf message with five optional fields under tags 1 to 5: type and receipt strings, an int
 * buy_id, a long amount and an int order_id. Each field equal to its default, an empty string or
 * 0, is skipped on write and read back as that default.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace payment
{
  [Serializable, ProtoContract(Name=@"ApplePay")]
  public class ApplePay : IExtensible
  {
    private string _type = string.Empty;
    [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string type
    {
      get { return _type; }
      set { _type = value; }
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
    /// receipt is a length-prefixed UTF-8 string. Longer values need a longer prefix; for example,
    /// a 300-byte receipt takes a two-byte length.
    /// </summary>
    private string _receipt = string.Empty;
    [ProtoMember(3, IsRequired = false, Name=@"receipt", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string receipt
    {
      get { return _receipt; }
      set { _receipt = value; }
    }
    private long _amount = default(long);
    [ProtoMember(4, IsRequired = false, Name=@"amount", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long amount
    {
      get { return _amount; }
      set { _amount = value; }
    }
    /// <summary>
    /// order_id is an int here but a string in ApplePayResponse, so the two values are not directly
    /// assignable.
    /// </summary>
    private int _order_id = default(int);
    [ProtoMember(5, IsRequired = false, Name=@"order_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int order_id
    {
      get { return _order_id; }
      set { _order_id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
