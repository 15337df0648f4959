/*
 * Protobuf-net message with no declared fields; only tags retained in its extension store are
 * carried.
 */
using ProtoBuf;
using System;
namespace shop
{
  [Serializable, ProtoContract(Name=@"KakaoStoreBuyResponse")]
  public class KakaoStoreBuyResponse : IExtensible
  {
    public KakaoStoreBuyResponse() {}
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
