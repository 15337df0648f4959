/*
 * Defines a field-less protobuf message: it encodes as zero bytes, and unknown fields received are
 * kept in extensionObject.
 */
using ProtoBuf;
using System;
namespace guild
{
  [Serializable, ProtoContract(Name=@"BattleApplyResponse")]
  public class BattleApplyResponse : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
