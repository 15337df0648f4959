/*
 * Protobuf-net message returning a list of ShopInfo entries, each a required item id and price
 * pair written as a nested length-delimited field 1. Entries keep their list order on the wire.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace group {
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FindGroupShopResponse")]
	public partial class FindGroupShopResponse : global::ProtoBuf.IExtensible
	{
		
		public FindGroupShopResponse() {}
		
		/// <summary>
		/// No setter: callers populate it with Add, and reading a message appends to this list
		/// rather than replacing it.
		/// </summary>
		private readonly global::System.Collections.Generic.List<group.FindGroupShopResponse.ShopInfo> _shops = new global::System.Collections.Generic.List<group.FindGroupShopResponse.ShopInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"shops", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<group.FindGroupShopResponse.ShopInfo> shops
		{
			get { return _shops; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		
		[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShopInfo")]
		public partial class ShopInfo : global::ProtoBuf.IExtensible
		{
			
			public ShopInfo() {}
			
			private int _item_id;
			[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int item_id
			{
				get { return _item_id; }
				set { _item_id = value; }
			}
			
			/// <summary>
			/// Plain varint: a price of 150 is written as 0x96 0x01 after the key 0x10, and a
			/// negative price would take ten bytes.
			/// </summary>
			private int _price;
			[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int price
			{
				get { return _price; }
				set { _price = value; }
			}
			private global::ProtoBuf.IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		
	}
	
}
