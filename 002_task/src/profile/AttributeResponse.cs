/*
 * Returns a list of AttributeInfo entries as repeated field 1, each pairing an int index with an
 * int value; the list lives as long as the object and deserialization adds to it.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace profile
{
  [Serializable, ProtoContract(Name=@"AttributeResponse")]
  public class AttributeResponse : IExtensible
  {
    private readonly List<AttributeInfo> _list = new List<AttributeInfo>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<AttributeInfo> list
    {
      get { return _list; }
    }
    /// <summary>
    /// AttributeInfo is nested, so code outside refers to it as AttributeResponse.AttributeInfo;
    /// each entry writes only its nonzero fields.
    /// </summary>
    [Serializable, ProtoContract(Name=@"AttributeInfo")]
    public class AttributeInfo : IExtensible
    {
      private int _index = default(int);
      [ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int index
      {
        get { return _index; }
        set { _index = value; }
      }
      private int _value = default(int);
      [ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int value
      {
        get { return _value; }
        // Inside this setter, value names the implicit setter parameter, not the property, so this
        // line stores the incoming value in _value.
        set { _value = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
