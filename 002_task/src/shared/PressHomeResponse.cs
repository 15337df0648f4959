/*
 * Protobuf-net message with no declared fields; only unknown tags kept in its extension store are
 * carried.
 */
using ProtoBuf;
using System;
namespace shared
{
  [Serializable, ProtoContract(Name=@"PressHomeResponse")]
  public class PressHomeResponse : IExtensible
  {
    public PressHomeResponse() {}
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
