/*
 * Protobuf-net message that returns a repeated list of nested records. Each record has seven
 * required integers and three optional ones; the optional ones default to 0 and are omitted when
 * 0. The list has no setter and is filled entry by entry during deserialization.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace shop
{
  [Serializable, ProtoContract(Name=@"FindByTypeResponse")]
  public class FindByTypeResponse : IExtensible
  {
    /// <summary>
    /// Each ShopInfo is written under tag 1 as its own length-delimited submessage, in list order.
    /// An empty list produces no bytes for this field.
    /// </summary>
    private readonly List<FindByTypeResponse.ShopInfo> _list = new List<FindByTypeResponse.ShopInfo>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<FindByTypeResponse.ShopInfo> list
    {
      get { return _list; }
    }
    
    /// <summary>
    /// Tags 1 to 10 follow declaration order. Required and optional fields are mixed, so the tag
    /// number, not the required flag, decides where each field sits.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ShopInfo")]
    [Serializable]
    public class ShopInfo : IExtensible
    {
      /// <summary>
      /// Required varint. Like restrict, item_id, discount, item_number, price_type and price, it
      /// is written even when 0.
      /// </summary>
      private int _id;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int id
      {
        get { return _id; }
        set { _id = value; }
      }
      private int _restrict;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"restrict", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int restrict
      {
        get { return _restrict; }
        set { _restrict = value; }
      }
      private int _item_id;
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int item_id
      {
        get { return _item_id; }
        set { _item_id = value; }
      }
      private int _discount;
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"discount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int discount
      {
        get { return _discount; }
        set { _discount = value; }
      }
      private int _item_number;
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"item_number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int item_number
      {
        get { return _item_number; }
        set { _item_number = value; }
      }
      /// <summary>
      /// Optional tag 6: leave_number = 0 is skipped when writing and reads back as 0 when the tag
      /// is absent.
      /// </summary>
      private int _leave_number = default(int);
      [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"leave_number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int leave_number
      {
        get { return _leave_number; }
        set { _leave_number = value; }
      }
      /// <summary>
      /// Required tag 7, sitting between the two optional fields at tags 6 and 8.
      /// </summary>
      private int _price_type;
      [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"price_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int price_type
      {
        get { return _price_type; }
        set { _price_type = value; }
      }
      /// <summary>
      /// Optional like leave_number, so 0 is never sent and a missing tag 8 yields 0.
      /// </summary>
      private int _pay_item_id = default(int);
      [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"pay_item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int pay_item_id
      {
        get { return _pay_item_id; }
        set { _pay_item_id = value; }
      }
      /// <summary>
      /// Example: price = 300 is one tag byte (9 shifted left by 3, giving 72) plus a two-byte
      /// varint, while a negative price would take ten varint bytes.
      /// </summary>
      private int _price;
      [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int price
      {
        get { return _price; }
        set { _price = value; }
      }
      /// <summary>
      /// Last field, tag 10. A record sent without it reads back with vip = 0 because of the 0
      /// default.
      /// </summary>
      private int _vip = default(int);
      [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int vip
      {
        get { return _vip; }
        set { _vip = value; }
      }
      /// <summary>
      /// Each entry has its own store for unknown tags, so extra tags in an entry survive
      /// re-serialization of that entry.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
