/*
 * Protobuf request with no declared fields; unknown fields that arrive are kept in the extension
 * store and reserialized.
 */
using ProtoBuf;
using System;
namespace group
{
  [Serializable, ProtoContract(Name=@"EnterGroup")]
  public class EnterGroup : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
