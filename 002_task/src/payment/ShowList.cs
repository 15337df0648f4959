/*
 * An empty protobuf-net message: it declares no fields, so it encodes to zero bytes and only keeps
 * unknown fields it receives.
 */
using ProtoBuf;
using System;
namespace payment
{
  [Serializable, ProtoContract(Name=@"ShowList")]
  public class ShowList : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
