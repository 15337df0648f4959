/*
 * Empty message: a zero-byte payload, with unknown fields on decode held in the extension object.
 */
using ProtoBuf;
using System;
namespace equip
{
  [Serializable, ProtoContract(Name=@"GildSummary")]
  public class GildSummary : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
