/*
 * A protobuf-net message pairing an int type and a DiligenceType belong with an optional nested
 * DiligenceInfo.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace words
{
  [Serializable, ProtoContract(Name=@"DiligenceResponse")]
  public class DiligenceResponse : IExtensible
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
    /// ROLE is both the start value and the default that is skipped on write.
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
    /// Null until set or read from the wire; a null info writes no field 3, so callers must check
    /// for null before reading it.
    /// </summary>
    private DiligenceInfo _info = null;
    [ProtoMember(3, IsRequired = false, Name=@"info", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public DiligenceInfo info
    {
      get { return _info; }
      set { _info = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
