/*
 * Protobuf-net message with no declared fields; any fields it receives are preserved in its
 * extension object.
 */
using System;
using ProtoBuf;

namespace group {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShopBuyResponse")]
	public partial class ShopBuyResponse : global::ProtoBuf.IExtensible
	{
		
		public ShopBuyResponse() {}
		private global::ProtoBuf.IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
