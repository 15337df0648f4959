/*
 * Protobuf reply with no declared fields; its extension store keeps any fields received and
 * reserializes them as they came.
 */
using ProtoBuf;
using System;
namespace group
{
  [Serializable, ProtoContract(Name=@"CancelDissoluteResponse")]
  public class CancelDissoluteResponse : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
