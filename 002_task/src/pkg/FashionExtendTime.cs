/*
 * Protobuf message with an int at tag 1 and an ExtendTimeType at tag 2, whose initializer and
 * default are both SEVEN.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace pkg
{
  [Serializable, ProtoContract(Name=@"FashionExtendTime")]
  public class FashionExtendTime : IExtensible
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
    /// Enums go on the wire as their underlying varint value, and SEVEN is skipped as the default,
    /// so only the other choices produce a tag 2.
    /// </summary>
    private ExtendTimeType _type = ExtendTimeType.SEVEN;
    [ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(ExtendTimeType.SEVEN)]
    public ExtendTimeType type
    {
      get { return _type; }
      set { _type = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
