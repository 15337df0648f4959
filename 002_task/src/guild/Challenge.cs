/*
 * Defines a two-field protobuf message carrying a 64-bit role_id and an int star, both
 * varint-encoded and left off the wire when zero.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace guild
{
  [Serializable, ProtoContract(Name=@"Challenge")]
  public class Challenge : IExtensible
  {
    private long _role_id = default(long);
    /// <summary>
    /// Field number 1 must match the peer's schema; because zero equals the DefaultValue, a zero
    /// role_id is not written and reads back as zero.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"role_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long role_id
    {
      get { return _role_id; }
      set { _role_id = value; }
    }
    private int _star = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"star", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int star
    {
      get { return _star; }
      set { _star = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
