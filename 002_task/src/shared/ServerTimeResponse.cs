/*
 * Protobuf-net message carrying one required 64-bit integer under tag 1.
 */
using ProtoBuf;
using System;
namespace shared
{
  [Serializable, ProtoContract(Name=@"ServerTimeResponse")]
  public class ServerTimeResponse : IExtensible
  {
    public ServerTimeResponse() {}
    
    /// <summary>
    /// Encoded as a two's-complement varint. Because the field is required, a time of 0 is still
    /// put on the wire.
    /// </summary>
    private long _time;
    [ProtoMember(1, IsRequired = true, Name=@"time", DataFormat = DataFormat.TwosComplement)]
    public long time
    {
      get { return _time; }
      set { _time = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
