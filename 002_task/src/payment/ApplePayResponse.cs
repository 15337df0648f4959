/*
 * Protobuf message with a string order_id under tag 1 and a bool result under tag 2.
 * GooglePayResponse has the identical layout.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace payment
{
  [Serializable, ProtoContract(Name=@"ApplePayResponse")]
  public class ApplePayResponse : IExtensible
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
    /// Only true is written. A missing tag 2 reads as false, so absent and false look the same.
    /// </summary>
    private bool _result = default(bool);
    [ProtoMember(2, IsRequired = false, Name=@"result", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool result
    {
      get { return _result; }
      set { _result = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
