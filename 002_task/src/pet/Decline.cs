/*
 * A protobuf-net message naming a pet_id at tag 1 and a bool diamond flag at tag 2. Zero and false
 * are the defaults and are not written, so a message with both unset encodes to zero bytes.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace pet
{
  [Serializable, ProtoContract(Name=@"Decline")]
  public class Decline : IExtensible
  {
    private int _pet_id = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"pet_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int pet_id
    {
      get { return _pet_id; }
      set { _pet_id = value; }
    }
    private bool _diamond = default(bool);
    [ProtoMember(2, IsRequired = false, Name=@"diamond", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool diamond
    {
      get { return _diamond; }
      set { _diamond = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
