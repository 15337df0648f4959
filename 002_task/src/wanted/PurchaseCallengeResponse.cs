/*
 * A field-less protobuf message; its encoded form is empty, and any unexpected fields are kept in
 * the extension store.
 */
using ProtoBuf;
using System;
namespace wanted
{
  [Serializable, ProtoContract(Name=@"PurchaseCallengeResponse")]
  public class PurchaseCallengeResponse : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
