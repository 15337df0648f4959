/*
 * Declares a field-less protobuf-net message that writes zero bytes and keeps unknown fields in
 * its extension object.
 */
using ProtoBuf;
using System;
namespace card
{
  [Serializable, ProtoContract(Name=@"FindCardInfo")]
  public class FindCardInfo : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
