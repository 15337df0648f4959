/*
 * Holds three optional ints in a protobuf message under tags 1, 2 and 3. A field left at 0 is not
 * written, and a reader that sees no tag leaves it at 0, so 0 and absent cannot be told apart.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace lib
{
  [Serializable, ProtoContract(Name=@"IdNumberVo")]
  public class IdNumberVo : IExtensible
  {
    private int _int1 = default(int);
    /// <summary>
    /// TwosComplement writes a plain varint. A value of 5 fits in one byte, while any negative int
    /// takes ten.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"int1", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int int1
    {
      get { return _int1; }
      set { _int1 = value; }
    }
    private int _int2 = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"int2", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int int2
    {
      get { return _int2; }
      set { _int2 = value; }
    }
    private int _int3 = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"int3", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int int3
    {
      get { return _int3; }
      set { _int3 = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
