/*
 * A protobuf message with no fields, so it serializes to zero bytes; its meaning comes from its
 * type.
 */
using ProtoBuf;
using System;
namespace wanted
{
  [Serializable, ProtoContract(Name=@"PurchaseChallenge")]
  public class PurchaseChallenge : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
