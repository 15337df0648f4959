/*
 * A protobuf-net message with no declared fields; it encodes to zero bytes and only retains
 * unknown fields.
 */
using ProtoBuf;
using System;
namespace pet
{
  [Serializable, ProtoContract(Name=@"DeclineResponse")]
  public class DeclineResponse : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
