/*
 * Protobuf message with no declared fields; every tag it receives lands in the lazily created
 * extension object.
 */
using ProtoBuf;
using System;
namespace pet
{
  [Serializable, ProtoContract(Name=@"SpriteFollowResponse")]
  public class SpriteFollowResponse : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
