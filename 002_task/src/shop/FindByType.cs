/*
 * Protobuf-net message with one required integer and one optional integer, both varints.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace shop
{
  [Serializable, ProtoContract(Name=@"FindByType")]
  public class FindByType : IExtensible
  {
    public FindByType() {}
    
    /// <summary>
    /// Required, so filter = 0 is still written under tag 1.
    /// </summary>
    private int _filter;
    [ProtoMember(1, IsRequired = true, Name=@"filter", DataFormat = DataFormat.TwosComplement)]
    public int filter
    {
      get { return _filter; }
      set { _filter = value; }
    }
    /// <summary>
    /// The default is 0, so tag 2 appears only when shop_type is nonzero, and an absent tag reads
    /// back as 0.
    /// </summary>
    private int _shop_type = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"shop_type", DataFormat = DataFormat.TwosComplement)]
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
