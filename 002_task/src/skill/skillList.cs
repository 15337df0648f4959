/*
 * Protobuf-net message with no declared fields; only unknown tags kept in its extension store are
 * carried.
 */
using ProtoBuf;
using System;
namespace skill
{
  [Serializable, ProtoContract(Name=@"SkillList")]
  public class SkillList : IExtensible
  {
    public SkillList() {}
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
