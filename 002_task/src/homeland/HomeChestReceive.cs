/*
 * Declares an empty protobuf request; it serializes to no bytes, and unknown fields received are
 * kept in extensionObject.
 */
using ProtoBuf;
using System;
namespace homeland
{
  [Serializable, ProtoContract(Name=@"HomeChestReceive")]
  public class HomeChestReceive : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
