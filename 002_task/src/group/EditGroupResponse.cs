/*
 * Protobuf reply with no declared fields; any fields it receives are kept in the extension store
 * and written back out.
 */
using ProtoBuf;
using System;
namespace group
{
  [Serializable, ProtoContract(Name=@"EditGroupResponse")]
  public class EditGroupResponse : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
