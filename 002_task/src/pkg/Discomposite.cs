/*
 * Protobuf message with item_id and number as varint ints at tags 1 and 2, each written only when
 * it is non-zero.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace pkg
{
  [Serializable, ProtoContract(Name=@"Discomposite")]
  public class Discomposite : IExtensible
  {
    private int _item_id = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"item_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int item_id
    {
      get { return _item_id; }
      set { _item_id = value; }
    }
    /// <summary>
    /// item_id 40 with number 3 gives 0x08 0x28 0x10 0x03, and a zero number leaves only the first
    /// two bytes.
    /// </summary>
    private int _number = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"number", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int number
    {
      get { return _number; }
      set { _number = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
