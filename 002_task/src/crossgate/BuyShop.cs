/*
 * Request with one int, shop_id, under tag 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace crossgate
{
  [Serializable, ProtoContract(Name=@"BuyShop")]
  public class BuyShop : IExtensible
  {
    /// <summary>
    /// A shop_id of 0 is not written and is what an empty payload decodes to, so a zero id cannot
    /// be sent distinctly from no id at all.
    /// </summary>
    private int _shop_id = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"shop_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int shop_id
    {
      get { return _shop_id; }
      set { _shop_id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
