/*
 * Request with one repeated string list under tag 1, the same layout as KaKaoGetGift.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace contact
{
  [Serializable, ProtoContract(Name=@"KaKaoGiveGift")]
  public class KaKaoGiveGift : IExtensible
  {
    /// <summary>
    /// Never null; an empty list sends zero bytes, and decoding appends strings in the order
    /// received.
    /// </summary>
    private readonly List<string> _ids = new List<string>();
    [ProtoMember(1, Name=@"ids", DataFormat = DataFormat.Default)]
    public List<string> ids
    {
      get { return _ids; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
