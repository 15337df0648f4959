/*
 * Protobuf-net request message with no declared fields, so on its own it serializes to zero bytes;
 * unknown fields go to its extension object.
 */
using System;
using ProtoBuf;

namespace group {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FindApply")]
	public partial class FindApply : global::ProtoBuf.IExtensible
	{
		
		public FindApply() {}
		private global::ProtoBuf.IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
