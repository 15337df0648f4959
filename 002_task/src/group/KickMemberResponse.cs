/*
 * Protobuf reply with no declared fields; any fields it receives are kept in the extension store
 * and reserialized unchanged.
 */
using ProtoBuf;
using System;
namespace group
{
  [Serializable, ProtoContract(Name=@"KickMemberResponse")]
  public class KickMemberResponse : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
