/*
 * Protobuf message with no declared fields, so its encoded form is empty and any received tags are
 * held only in the extension object.
 */
using ProtoBuf;
using System;
namespace pet
{
  [Serializable, ProtoContract(Name=@"RecoverySpiritResponse")]
  public class RecoverySpiritResponse : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
