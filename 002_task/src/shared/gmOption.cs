/*
 * Protobuf-net message with a single required string under tag 1.
 */
using ProtoBuf;
using System;
namespace shared
{
  [Serializable, ProtoContract(Name=@"GmOption")]
  public class GmOption : IExtensible
  {
    public GmOption() {}
    
    /// <summary>
    /// Unlike the optional string fields in OnStart, this field starts as null, not empty, and
    /// stays null until it is assigned.
    /// </summary>
    private string _msg;
    [ProtoMember(1, IsRequired = true, Name=@"msg", DataFormat = DataFormat.Default)]
    public string msg
    {
      get { return _msg; }
      set { _msg = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
