/*
 * Protobuf message pairing an int id (field 1) with a repeated list of lib.Item sub-messages
 * (field 2), written one entry after another in list order.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace gift
{
  [Serializable, ProtoContract(Name=@"ExchangeActivityResponse")]
  public class ExchangeActivityResponse : IExtensible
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
    /// Read-only and never null. The serializer fills it through the getter by adding to whatever
    /// the list already holds, so clear it before deserializing into a reused instance. An empty
    /// list writes nothing.
    /// </summary>
    private readonly List<lib.Item> _items = new List<lib.Item>();
    [ProtoMember(2, Name=@"items", DataFormat = DataFormat.Default)]
    public List<lib.Item> items
    {
      get { return _items; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
