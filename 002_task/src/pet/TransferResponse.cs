/*
 * Protobuf message with one long at tag 1; zero is skipped, and because the field is 64-bit, a
 * reader that needs an int has to range-check it first.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace pet
{
  [Serializable, ProtoContract(Name=@"TransferResponse")]
  public class TransferResponse : IExtensible
  {
    private long _pet_id = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"pet_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long pet_id
    {
      get { return _pet_id; }
      set { _pet_id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
