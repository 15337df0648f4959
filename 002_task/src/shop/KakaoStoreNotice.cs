/*
 * Protobuf-net message carrying a single required integer under tag 1.
 */
using ProtoBuf;
using System;
namespace shop
{
  [Serializable, ProtoContract(Name=@"KakaoStoreNotice")]
  public class KakaoStoreNotice : IExtensible
  {
    public KakaoStoreNotice() {}
    
    /// <summary>
    /// Required, so timeout = 0 is still put on the wire; a fresh instance sends 0.
    /// </summary>
    private int _timeout;
    [ProtoMember(1, IsRequired = true, Name=@"timeout", DataFormat = DataFormat.TwosComplement)]
    public int timeout
    {
      get { return _timeout; }
      set { _timeout = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
