/*
 * Protobuf-net request message without declared fields, so on its own it encodes to zero bytes;
 * extra fields go to the extension object.
 */
using System;
using ProtoBuf;

namespace group {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FindGroupShop")]
	public partial class FindGroupShop : global::ProtoBuf.IExtensible
	{
		
		public FindGroupShop() {}
		private global::ProtoBuf.IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
