/*
 * Protobuf-net message with a single optional integer under tag 1 that defaults to 0.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace shop
{
  [Serializable, ProtoContract(Name=@"FindShopLab")]
  public class FindShopLab : IExtensible
  {
    public FindShopLab() {}
    
    /// <summary>
    /// Because 0 is the default, a default-constructed instance serializes to no bytes for this
    /// field.
    /// </summary>
    private int _shop_type = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"shop_type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int shop_type
    {
      get { return _shop_type; }
      set { _shop_type = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
