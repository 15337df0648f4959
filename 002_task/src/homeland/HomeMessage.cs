/*
 * Defines a protobuf message with a 64-bit role_id and two ints, index and size, at fields 1 to 3,
 * all varint-encoded and omitted when zero.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace homeland
{
  [Serializable, ProtoContract(Name=@"HomeMessage")]
  public class HomeMessage : IExtensible
  {
    private long _role_id = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"role_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long role_id
    {
      get { return _role_id; }
      set { _role_id = value; }
    }
    /// <summary>
    /// index and size are stored as given with no range check; a zero index is not written and
    /// decodes as zero, the same as an omitted one.
    /// </summary>
    private int _index = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"index", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int index
    {
      get { return _index; }
      set { _index = value; }
    }
    private int _size = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"size", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int size
    {
      get { return _size; }
      set { _size = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
