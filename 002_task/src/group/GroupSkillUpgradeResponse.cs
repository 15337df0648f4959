/*
 * Protobuf reply with no declared fields; its extension store keeps any unknown fields received
 * and writes them back on reserialize.
 */
using ProtoBuf;
using System;
namespace group
{
  [Serializable, ProtoContract(Name=@"GroupSkillUpgradeResponse")]
  public class GroupSkillUpgradeResponse : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
