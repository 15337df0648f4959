/*
 * Protobuf-net message carrying a single required integer id under tag 1.
 */
using ProtoBuf;
using System;
namespace shop
{
  [Serializable, ProtoContract(Name=@"KakaoStoreBuy")]
  public class KakaoStoreBuy : IExtensible
  {
    public KakaoStoreBuy() {}
    
    /// <summary>
    /// Required, so id = 0 is still written; on a fresh instance the value is 0.
    /// </summary>
    private int _id;
    [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
