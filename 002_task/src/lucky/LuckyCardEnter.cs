/*
 * Protobuf message with one optional int, length, under tag 1. A length of 0 sends no bytes at
 * all.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace lucky
{
  [Serializable, ProtoContract(Name=@"LuckyCardEnter")]
  public class LuckyCardEnter : IExtensible
  {
    /// <summary>
    /// A reader that finds no tag 1 keeps this 0 initializer, which must match the DefaultValue
    /// below.
    /// </summary>
    private int _length = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"length", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int length
    {
      get { return _length; }
      set { _length = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
