/*
 * Response with no fields, so it serializes to zero bytes; any fields a peer sends are kept in
 * extensionObject.
 */
using ProtoBuf;
using System;
namespace contact
{
  [Serializable, ProtoContract(Name=@"KaKaoInvitationToRoleReponse")]
  public class KaKaoInvitationToRoleReponse : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
