/*
 * Defines a protobuf reply holding a repeated battles field of nested Detail messages, each with
 * an int id and an int value1. Decoding appends one Detail per occurrence of field 1 into the
 * get-only list; an id or value1 of zero is not transmitted.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace guild
{
  [Serializable, ProtoContract(Name=@"ListResponse")]
  public class ListResponse : IExtensible
  {
    /// <summary>
    /// Inside namespace guild the non-generic List class also exists; List&lt;Detail&gt; still
    /// resolves to the generic collection because C# name lookup matches by type-parameter count.
    /// </summary>
    private readonly List<Detail> _battles = new List<Detail>();
    [ProtoMember(1, Name=@"battles", DataFormat = DataFormat.Default)]
    public List<Detail> battles
    {
      get { return _battles; }
    }
    [Serializable, ProtoContract(Name=@"Detail")]
    public class Detail : IExtensible
    {
      private int _id = default(int);
      [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int id
      {
        get { return _id; }
        set { _id = value; }
      }
      private int _value1 = default(int);
      [ProtoMember(2, IsRequired = false, Name=@"value1", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int value1
      {
        get { return _value1; }
        set { _value1 = value; }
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
