/*
 * Protobuf message with no declared fields; its encoding is empty and received tags stay in its
 * extension object.
 */
using ProtoBuf;
using System;
namespace pkg
{
  [Serializable, ProtoContract(Name=@"DiscompositeGreen")]
  public class DiscompositeGreen : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
