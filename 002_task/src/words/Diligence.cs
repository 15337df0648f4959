/*
 * A protobuf-net message of four optional fields, two ints, a bool and a DiligenceType, numbered 1
 * to 4 and all sent as varints.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace words
{
  [Serializable, ProtoContract(Name=@"Diligence")]
  public class Diligence : IExtensible
  {
    private int _type = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _times = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"times", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int times
    {
      get { return _times; }
      set { _times = value; }
    }
    /// <summary>
    /// A false is_gold is never written, so a reader can't tell false from absent.
    /// </summary>
    private bool _is_gold = default(bool);
    [ProtoMember(3, IsRequired = false, Name=@"is_gold", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool is_gold
    {
      get { return _is_gold; }
      set { _is_gold = value; }
    }
    /// <summary>
    /// Starts at ROLE, the same as its DefaultValue; a ROLE value is omitted on the wire and a
    /// reader relies on this initializer to restore it, so the two must change together.
    /// </summary>
    private DiligenceType _belong = DiligenceType.ROLE;
    [ProtoMember(4, IsRequired = false, Name=@"belong", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(DiligenceType.ROLE)]
    public DiligenceType belong
    {
      get { return _belong; }
      set { _belong = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
