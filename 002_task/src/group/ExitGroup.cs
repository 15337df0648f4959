/*
 * Protobuf-net request message with no declared fields; its extension object keeps any unknown
 * fields it is given.
 */
using System;
using ProtoBuf;

namespace group {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ExitGroup")]
	public partial class ExitGroup : global::ProtoBuf.IExtensible
	{
		
		public ExitGroup() {}
		
		private global::ProtoBuf.IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
