/*
 * Defines an empty protobuf contract, so its body serializes to zero bytes; unknown fields go to
 * extensionObject.
 */
using ProtoBuf;
using System;
namespace guild
{
  [Serializable, ProtoContract(Name=@"ViewBattleRecord")]
  public class ViewBattleRecord : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
