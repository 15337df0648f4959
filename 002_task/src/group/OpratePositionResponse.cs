/*
 * Protobuf reply with no declared fields; its extension store keeps any fields received and writes
 * them back out unchanged.
 */
using ProtoBuf;
using System;
namespace group
{
  [Serializable, ProtoContract(Name=@"OpratePositionResponse")]
  public class OpratePositionResponse : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
