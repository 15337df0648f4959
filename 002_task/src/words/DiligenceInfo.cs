/*
 * A protobuf-net message of four optional varint fields: an int type, a DiligenceType belong, an
 * exp and a level. It is nested whole, length-prefixed, inside DiligenceResponse and as the items
 * of FindDiligenceResponse's list.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace words
{
  [Serializable, ProtoContract(Name=@"DiligenceInfo")]
  public class DiligenceInfo : IExtensible
  {
    private int _type = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Initializer and DefaultValue are both ROLE; if they drifted apart, a ROLE value would be
    /// skipped on write and come back as the initializer's value.
    /// </summary>
    private DiligenceType _belong = DiligenceType.ROLE;
    [ProtoMember(2, IsRequired = false, Name=@"belong", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(DiligenceType.ROLE)]
    public DiligenceType belong
    {
      get { return _belong; }
      set { _belong = value; }
    }
    /// <summary>
    /// Zero values of exp and level are left off the wire and read back as zero.
    /// </summary>
    private int _exp = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"exp", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    private int _level = default(int);
    [ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
