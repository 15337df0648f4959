/*
 * Declares a field-less protobuf message; it encodes empty, keeping any unknown fields in
 * extensionObject.
 */
using ProtoBuf;
using System;
namespace guild
{
  [Serializable, ProtoContract(Name=@"RewardBye")]
  public class RewardBye : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
