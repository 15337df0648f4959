/*
 * Protobuf-net message that returns a repeated list of nested records with six required integers
 * each. The list has no setter and gets one entry per tag-1 submessage read.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace shop
{
  [Serializable, ProtoContract(Name=@"KakaoStoreListResponse")]
  public class KakaoStoreListResponse : IExtensible
  {
    /// <summary>
    /// Each ShopInfo is written as its own length-delimited submessage under tag 1, in list order.
    /// </summary>
    private readonly List<KakaoStoreListResponse.ShopInfo> _list = new List<KakaoStoreListResponse.ShopInfo>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<KakaoStoreListResponse.ShopInfo> list
    {
      get { return _list; }
    }
    
    /// <summary>
    /// The six fields take tags 1 to 6 and none is optional, so every field is written for every
    /// entry, even at 0. For example, an entry with id 1 and all other fields 0 takes 12 bytes: six
    /// one-byte tags and six one-byte values, plus the outer tag and length byte.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ShopInfo")]
    [Serializable]
    public class ShopInfo : IExtensible
    {
      /// <summary>
      /// A required varint; a negative id would take ten bytes.
      /// </summary>
      private int _id;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int id
      {
        get { return _id; }
        set { _id = value; }
      }
      private int _item_type;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"item_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int item_type
      {
        get { return _item_type; }
        set { _item_type = value; }
      }
      private int _item_id;
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int item_id
      {
        get { return _item_id; }
        set { _item_id = value; }
      }
      private int _item_number;
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"item_number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int item_number
      {
        get { return _item_number; }
        set { _item_number = value; }
      }
      /// <summary>
      /// Required, so discount = 0 is written, not omitted as it would be for an optional field
      /// with a 0 default.
      /// </summary>
      private int _discount;
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"discount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int discount
      {
        get { return _discount; }
        set { _discount = value; }
      }
      /// <summary>
      /// Example: price = 300 encodes as tag byte 48 (6 shifted left by 3) followed by two varint
      /// bytes.
      /// </summary>
      private int _price;
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int price
      {
        get { return _price; }
        set { _price = value; }
      }
      /// <summary>
      /// Unknown tags inside an entry are kept here, apart from the outer message's store.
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
