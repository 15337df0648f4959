/*
 * Declares a protobuf message with no members, so its body is empty; unknown incoming fields
 * survive in extensionObject.
 */
using ProtoBuf;
using System;
namespace guild
{
  [Serializable, ProtoContract(Name=@"BattleRanking")]
  public class BattleRanking : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
