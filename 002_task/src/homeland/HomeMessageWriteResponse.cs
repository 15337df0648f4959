/*
 * An empty reply message with no declared fields. It encodes to zero bytes and keeps any unknown
 * fields in its extension object.
 */
using ProtoBuf;
using System;
namespace homeland
{
  [Serializable, ProtoContract(Name=@"HomeMessageWriteResponse")]
  public class HomeMessageWriteResponse : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
