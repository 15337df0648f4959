/*
 * A protobuf-net message with one bool state at tag 1. Only true is written, as a key and the
 * varint byte 1; false leaves the message empty.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace pet
{
  [Serializable, ProtoContract(Name=@"EvolutionResponse")]
  public class EvolutionResponse : IExtensible
  {
    private bool _state = default(bool);
    [ProtoMember(1, IsRequired = false, Name=@"state", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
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
