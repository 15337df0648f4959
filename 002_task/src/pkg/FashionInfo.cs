/*
 * Protobuf message with item_id and level as varint ints at tags 1 and 2 and a bool used at tag 3;
 * zero and false values are all skipped on write.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace pkg
{
  [Serializable, ProtoContract(Name=@"FashionInfo")]
  public class FashionInfo : IExtensible
  {
    private int _item_id = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"item_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int item_id
    {
      get { return _item_id; }
      set { _item_id = value; }
    }
    private int _level = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// Setting only used to true encodes as 0x18 0x01, and a missing tag 3 decodes as false,
    /// exactly like an explicit false.
    /// </summary>
    private bool _used = default(bool);
    [ProtoMember(3, IsRequired = false, Name=@"used", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool used
    {
      get { return _used; }
      set { _used = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
