/*
 * A field-less protobuf-net message; IExtensible lets it carry and re-emit fields it doesn't
 * declare.
 */
using ProtoBuf;
using System;
namespace words
{
  [Serializable, ProtoContract(Name=@"ReceiveStarsResponse")]
  public class ReceiveStarsResponse : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
