/*
 * Protobuf-net message carrying a single required boolean under tag 1.
 */
using ProtoBuf;
using System;
namespace shop
{
  [Serializable, ProtoContract(Name=@"BuyResponse")]
  public class BuyResponse : IExtensible
  {
    /// <summary>
    /// Required, so false is written explicitly; a fresh instance sends state = false.
    /// </summary>
    private bool _state;
    [ProtoMember(1, IsRequired = true, Name=@"state", DataFormat = DataFormat.Default)]
    public bool state
    {
      get { return _state; }
      set { _state = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
