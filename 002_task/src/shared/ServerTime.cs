/*
 * Protobuf-net message with no fields of its own; it serializes to nothing except retained unknown
 * tags.
 */
using ProtoBuf;
using System;
namespace shared
{
  [Serializable, ProtoContract(Name=@"ServerTime")]
  public class ServerTime : IExtensible
  {
    public ServerTime() {}
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
