/*
 * Message without fields: it encodes to zero bytes and keeps unknown incoming fields in its
 * extension object.
 */
using ProtoBuf;
using System;
namespace equip
{
  [Serializable, ProtoContract(Name=@"RefineSummary")]
  public class RefineSummary : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
