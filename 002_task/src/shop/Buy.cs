/*
 * Protobuf-net message of three required integers and one optional integer, all encoded as
 * two's-complement varints.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace shop
{
  [Serializable, ProtoContract(Name=@"Buy")]
  public class Buy : IExtensible
  {
    /// <summary>
    /// Required: filter, id and number are each written even when they are zero.
    /// </summary>
    private int _filter;
    [ProtoMember(1, IsRequired = true, Name=@"filter", DataFormat = DataFormat.TwosComplement)]
    public int filter
    {
      get { return _filter; }
      set { _filter = value; }
    }
    private int _id;
    [ProtoMember(2, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// A varint value: number = 5 takes one byte after its tag, while a negative value takes ten.
    /// </summary>
    private int _number;
    [ProtoMember(3, IsRequired = true, Name=@"number", DataFormat = DataFormat.TwosComplement)]
    public int number
    {
      get { return _number; }
      set { _number = value; }
    }
    /// <summary>
    /// Optional with default 0, so shop_type = 0 is omitted, and a reader cannot tell 0 from unset.
    /// </summary>
    private int _shop_type = default(int);
    [ProtoMember(4, IsRequired = false, Name=@"shop_type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int shop_type
    {
      get { return _shop_type; }
      set { _shop_type = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
