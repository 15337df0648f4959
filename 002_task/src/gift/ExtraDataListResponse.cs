/*
 * Protobuf message returning a category (field 1), a repeated list of strings (field 2) and a
 * repeated list of nested GiftLucky type/value pairs (field 3). GiftLucky is its own contract, so
 * each entry is written as a length-prefixed sub-message inside the outer one.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace gift
{
  [Serializable, ProtoContract(Name=@"ExtraDataListResponse")]
  public class ExtraDataListResponse : IExtensible
  {
    /// <summary>
    /// Banner is both the initializer and the DefaultValue, so a Banner type is omitted on the wire
    /// and the reader restores it from this initializer. Keep the two in step, or Banner would read
    /// back as something else.
    /// </summary>
    private ExtraDataType _type = ExtraDataType.Banner;
    [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(ExtraDataType.Banner)]
    public ExtraDataType type
    {
      get { return _type; }
      set { _type = value; }
    }
    private readonly List<string> _datas = new List<string>();
    [ProtoMember(2, Name=@"datas", DataFormat = DataFormat.Default)]
    public List<string> datas
    {
      get { return _datas; }
    }
    /// <summary>
    /// Getter-only like datas: it is never null, deserializing appends to it, and an empty list
    /// means no field 3 entries were sent.
    /// </summary>
    private readonly List<GiftLucky> _lucky = new List<GiftLucky>();
    [ProtoMember(3, Name=@"lucky", DataFormat = DataFormat.Default)]
    public List<GiftLucky> lucky
    {
      get { return _lucky; }
    }
    [Serializable, ProtoContract(Name=@"GiftLucky")]
    public class GiftLucky : IExtensible
    {
      private int _type = default(int);
      [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int type
      {
        get { return _type; }
        set { _type = value; }
      }
      /// <summary>
      /// Inside the setter, value is the incoming argument, not this property, so the assignment
      /// stores the new number.
      /// </summary>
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
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
