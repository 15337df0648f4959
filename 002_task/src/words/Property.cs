/*
 * A protobuf-net message of three optional ints, type, position_type and value, as fields 1 to 3;
 * it is the element type of the lists in WordsInfo, AddSoulPropertyResponse and
 * GrowthSoulResponse.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace words
{
  [Serializable, ProtoContract(Name=@"Property")]
  public class Property : IExtensible
  {
    private int _type = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _position_type = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"position_type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int position_type
    {
      get { return _position_type; }
      set { _position_type = value; }
    }
    /// <summary>
    /// Zero, the DefaultValue, is not written; a negative value still round-trips but costs ten
    /// bytes as a TwosComplement varint.
    /// </summary>
    private int _value = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"value", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int value
    {
      get { return _value; }
      set { _value = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
