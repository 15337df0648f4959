/*
 * Declares a protobuf-net message with no fields. It encodes to zero bytes and keeps unknown
 * fields in its extension object.
 */
using ProtoBuf;
using System;
namespace card
{
  [Serializable, ProtoContract(Name=@"ExtractCard")]
  public class ExtractCard : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
