/*
 * Carries four integer components, x, y, z and w, as optional protobuf fields tagged 1 to 4. Each
 * component equal to 0 is dropped on write and restored as 0 on read. An all-zero rotation is
 * therefore an empty message.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace lib
{
  [Serializable, ProtoContract(Name=@"Rotation")]
  public class Rotation : IExtensible
  {
    private int _x = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"x", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int x
    {
      get { return _x; }
      set { _x = value; }
    }
    private int _y = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"y", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int y
    {
      get { return _y; }
      set { _y = value; }
    }
    private int _z = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"z", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int z
    {
      get { return _z; }
      set { _z = value; }
    }
    private int _w = default(int);
    /// <summary>
    /// w uses tag 4. Any further component needs a new tag, because reusing 1 to 4 would misread
    /// existing data.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name=@"w", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int w
    {
      get { return _w; }
      set { _w = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
