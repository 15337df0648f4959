/*
 * Reply with a repeated ShopInfo list in field 1, like FindShopResponse but without the number
 * field.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace crossgate
{
  [Serializable, ProtoContract(Name=@"ResetShopResponse")]
  public class ResetShopResponse : IExtensible
  {
    /// <summary>
    /// The list is read-only and pre-created; deserializing appends entries to it, so it is empty
    /// rather than null when none arrive.
    /// </summary>
    private readonly List<ShopInfo> _shop_ids = new List<ShopInfo>();
    [ProtoMember(1, Name=@"shop_ids", DataFormat = DataFormat.Default)]
    public List<ShopInfo> shop_ids
    {
      get { return _shop_ids; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
