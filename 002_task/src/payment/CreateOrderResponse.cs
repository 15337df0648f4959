/*
 * Protobuf message with a string order_id, an int diamond and a string sign under tags 1 to 3. Tag
 * 3 is sign both here and in CreateOrder. Tag 1, however, is order_id here and platform there,
 * both strings.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace payment
{
  [Serializable, ProtoContract(Name=@"CreateOrderResponse")]
  public class CreateOrderResponse : IExtensible
  {
    private string _order_id = string.Empty;
    [ProtoMember(1, IsRequired = false, Name=@"order_id", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string order_id
    {
      get { return _order_id; }
      set { _order_id = value; }
    }
    /// <summary>
    /// diamond defaults to 0, so a zero value is omitted and reads back as 0.
    /// </summary>
    private int _diamond = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"diamond", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int diamond
    {
      get { return _diamond; }
      set { _diamond = value; }
    }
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
