/*
 * Defines a protobuf request with four varint fields, a 64-bit role_id and int field_id,
 * operate_id and operate_var, at field numbers 1 to 4. Any field equal to zero is left off the
 * wire and decodes as zero, so a receiver cannot tell zero from absent.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace homeland
{
  [Serializable, ProtoContract(Name=@"FieldOperate")]
  public class FieldOperate : IExtensible
  {
    private long _role_id = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"role_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long role_id
    {
      get { return _role_id; }
      set { _role_id = value; }
    }
    private int _field_id = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"field_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int field_id
    {
      get { return _field_id; }
      set { _field_id = value; }
    }
    private int _operate_id = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"operate_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int operate_id
    {
      get { return _operate_id; }
      set { _operate_id = value; }
    }
    /// <summary>
    /// Any int fits here; negative values encode as ten bytes, since TwosComplement writes them
    /// sign-extended rather than zigzag-encoded.
    /// </summary>
    private int _operate_var = default(int);
    [ProtoMember(4, IsRequired = false, Name=@"operate_var", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int operate_var
    {
      get { return _operate_var; }
      set { _operate_var = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
