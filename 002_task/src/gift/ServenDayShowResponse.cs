/*
 * Protobuf reply returning a show flag (field 1), a day (field 2) and a repeated list of nested
 * Record entries (field 3), each with an id, a ServenDayButton and an int value. Records go out as
 * length-prefixed sub-messages in list order, and any scalar left at its default is omitted.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace gift
{
  [Serializable, ProtoContract(Name=@"ServenDayShowResponse")]
  public class ServenDayShowResponse : IExtensible
  {
    /// <summary>
    /// false is the default, so only true is ever written; a reader that finds no field 1 sees
    /// false.
    /// </summary>
    private bool _show = default(bool);
    [ProtoMember(1, IsRequired = false, Name=@"show", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool show
    {
      get { return _show; }
      set { _show = value; }
    }
    private int _day = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"day", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int day
    {
      get { return _day; }
      set { _day = value; }
    }
    /// <summary>
    /// Getter-only and never null. Deserialization appends to it, so clear a reused instance before
    /// reading into it again.
    /// </summary>
    private readonly List<Record> _records = new List<Record>();
    [ProtoMember(3, Name=@"records", DataFormat = DataFormat.Default)]
    public List<Record> records
    {
      get { return _records; }
    }
    [Serializable, ProtoContract(Name=@"Record")]
    public class Record : IExtensible
    {
      private int _id = default(int);
      [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int id
      {
        get { return _id; }
        set { _id = value; }
      }
      /// <summary>
      /// RECEIVE is both the initializer and the DefaultValue, so a RECEIVE button is left off the
      /// wire and restored by this initializer on read. If the two were changed separately, RECEIVE
      /// would be read back as a different button.
      /// </summary>
      private ServenDayButton _button = ServenDayButton.RECEIVE;
      [ProtoMember(2, IsRequired = false, Name=@"button", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(ServenDayButton.RECEIVE)]
      public ServenDayButton button
      {
        get { return _button; }
        set { _button = value; }
      }
      /// <summary>
      /// Inside the setter, value is the incoming argument, not this property.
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
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
