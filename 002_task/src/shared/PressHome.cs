/*
 * Protobuf-net message with a single required boolean flag under tag 1.
 */
using ProtoBuf;
using System;
namespace shared
{
  [Serializable, ProtoContract(Name=@"PressHome")]
  public class PressHome : IExtensible
  {
    public PressHome() {}
    
    /// <summary>
    /// Required, so a default-constructed instance still writes pause = false explicitly instead of
    /// omitting it.
    /// </summary>
    private bool _pause;
    [ProtoMember(1, IsRequired = true, Name=@"pause", DataFormat = DataFormat.Default)]
    public bool pause
    {
      get { return _pause; }
      set { _pause = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
