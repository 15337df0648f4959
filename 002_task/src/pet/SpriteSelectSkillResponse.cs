/*
 * Protobuf message with no declared fields; encoding it yields no bytes beyond any unknown tags it
 * has kept.
 */
using ProtoBuf;
using System;
namespace pet
{
  [Serializable, ProtoContract(Name=@"SpriteSelectSkillResponse")]
  public class SpriteSelectSkillResponse : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
