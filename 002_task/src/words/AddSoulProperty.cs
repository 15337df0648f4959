/*
 * A protobuf-net message carrying one int, word_id, as varint field 1; a zero id is left off the
 * wire and reads back as zero, so zero and absent look alike.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace words
{
  [Serializable, ProtoContract(Name=@"AddSoulProperty")]
  public class AddSoulProperty : IExtensible
  {
    private int _word_id = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"word_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int word_id
    {
      get { return _word_id; }
      set { _word_id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
