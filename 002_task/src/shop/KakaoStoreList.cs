/*
 * Protobuf-net message with no fields of its own; it serializes to nothing beyond retained unknown
 * tags.
 */
using ProtoBuf;
using System;
namespace shop
{
  [Serializable, ProtoContract(Name=@"KakaoStoreList")]
  public class KakaoStoreList : IExtensible
  {
    public KakaoStoreList() {}
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
