/*
 * Protobuf message with one optional int, number, under tag 1. A value of 0 is left off the wire.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace mail
{
  [Serializable, ProtoContract(Name=@"HasNewMailResponse")]
  public class HasNewMailResponse : IExtensible
  {
    /// <summary>
    /// A reader keeps this 0 initializer when tag 1 is missing, so the initializer must match
    /// DefaultValue.
    /// </summary>
    private int _number = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"number", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int number
    {
      get { return _number; }
      set { _number = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
