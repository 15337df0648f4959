/*
 * A protobuf-net message of two optional int fields, type (1) and value (2), each encoded as a
 * varint.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace words
{
  [Serializable, ProtoContract(Name=@"ActiveWordsResponse")]
  public class ActiveWordsResponse : IExtensible
  {
    /// <summary>
    /// Zero is the default, so a zero isn't written; a negative int in TwosComplement form still
    /// round-trips but takes ten bytes on the wire.
    /// </summary>
    private int _type = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _value = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = DataFormat.TwosComplement)]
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
