/*
 * Request carrying two ints, limit_number under tag 1 and hurt_number under tag 2. Each is omitted
 * when zero, so an empty payload means both are 0.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace challengelimit
{
  [Serializable, ProtoContract(Name=@"EnterLimit")]
  public class EnterLimit : IExtensible
  {
    private int _limit_number = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"limit_number", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int limit_number
    {
      get { return _limit_number; }
      set { _limit_number = value; }
    }
    /// <summary>
    /// hurt_number 150 encodes as key 10, then varint 96 01. Moving it to another tag would make
    /// older peers treat it as an extra field and keep it only in extensionObject.
    /// </summary>
    private int _hurt_number = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"hurt_number", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int hurt_number
    {
      get { return _hurt_number; }
      set { _hurt_number = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
