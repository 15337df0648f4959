/*
 * A protobuf-net message carrying a single optional int pet_id at tag 1. An id of 0 is the default
 * and is left off the wire, so such a message is empty when encoded.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace pet
{
  [Serializable, ProtoContract(Name=@"ActiveSpirit")]
  public class ActiveSpirit : IExtensible
  {
    private int _pet_id = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"pet_id", DataFormat = DataFormat.TwosComplement)]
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
