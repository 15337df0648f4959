/*
 * Protobuf message with no declared fields; it serializes to an empty payload and keeps received
 * tags in its extension object.
 */
using ProtoBuf;
using System;
namespace pkg
{
  [Serializable, ProtoContract(Name=@"DiscompositeBlue")]
  public class DiscompositeBlue : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
