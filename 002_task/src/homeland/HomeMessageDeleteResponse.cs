/*
 * An empty protobuf-net message that serializes to zero bytes. Any fields a sender adds are kept
 * in the extension object.
 */
using ProtoBuf;
using System;
namespace homeland
{
  [Serializable, ProtoContract(Name=@"HomeMessageDeleteResponse")]
  public class HomeMessageDeleteResponse : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
