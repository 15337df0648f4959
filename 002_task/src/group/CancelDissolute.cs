/*
 * Protobuf request with no declared fields; unknown fields that arrive are kept in the extension
 * store and written back out.
 */
using ProtoBuf;
using System;
namespace group
{
  [Serializable, ProtoContract(Name=@"CancelDissolute")]
  public class CancelDissolute : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
