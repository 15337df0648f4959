/*
 * A protobuf-net message with a bool is_bluediamond at tag 1 and an int pet_id at tag 2. The bool
 * is written, as the varint 1, only when true. False and a pet_id of 0 are defaults and are left
 * off the wire.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace pet
{
  [Serializable, ProtoContract(Name=@"PetAdvanced")]
  public class PetAdvanced : IExtensible
  {
    private bool _is_bluediamond = default(bool);
    [ProtoMember(1, IsRequired = false, Name=@"is_bluediamond", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool is_bluediamond
    {
      get { return _is_bluediamond; }
      set { _is_bluediamond = value; }
    }
    private int _pet_id = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"pet_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int pet_id
    {
      get { return _pet_id; }
      set { _pet_id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
