/*
 * An empty protobuf message; nothing is serialized, but fields a peer sends are kept in the
 * extension object.
 */
using ProtoBuf;
using System;
namespace wanted
{
  [Serializable, ProtoContract(Name=@"Refresh")]
  public class Refresh : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
