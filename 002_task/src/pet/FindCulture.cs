/*
 * A protobuf-net message with no declared fields, encoding to zero bytes and holding only unknown
 * fields that arrive.
 */
using ProtoBuf;
using System;
namespace pet
{
  [Serializable, ProtoContract(Name=@"FindCulture")]
  public class FindCulture : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
