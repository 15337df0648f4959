/*
 * Protobuf message pairing an int at tag 1 with a bool at tag 2, both left out when zero or false.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace pet
{
  [Serializable, ProtoContract(Name=@"SetFollow")]
  public class SetFollow : IExtensible
  {
    private int _pet_id = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"pet_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int pet_id
    {
      get { return _pet_id; }
      set { _pet_id = value; }
    }
    /// <summary>
    /// True encodes as 0x10 0x01: tag 2 shifted left three bits with varint wire type 0, followed
    /// by the value byte.
    /// </summary>
    private bool _state = default(bool);
    [ProtoMember(2, IsRequired = false, Name=@"state", DataFormat = DataFormat.Default)]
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
