/*
 * A protobuf-net message with an int number at tag 1, an int pet_id at tag 2 and a repeated list
 * of lib.Item entries at tag 3. The two ints are left out when zero, and the list adds one
 * submessage per item.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pet
{
  [Serializable, ProtoContract(Name=@"PetUpGrade")]
  public class PetUpGrade : IExtensible
  {
    private int _number = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"number", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int number
    {
      get { return _number; }
      set { _number = value; }
    }
    private int _pet_id = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"pet_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int pet_id
    {
      get { return _pet_id; }
      set { _pet_id = value; }
    }
    /// <summary>
    /// The element type comes from the lib namespace. The list is getter-only and is appended to on
    /// read, never replaced.
    /// </summary>
    private readonly List<lib.Item> _items = new List<lib.Item>();
    [ProtoMember(3, Name=@"items", DataFormat = DataFormat.Default)]
    public List<lib.Item> items
    {
      get { return _items; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
