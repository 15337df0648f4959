/*
 * Protobuf-net request message with no declared fields; anything it receives is kept in its
 * extension object.
 */
using System;
using ProtoBuf;

namespace group {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FindBuilds")]
	public partial class FindBuilds : global::ProtoBuf.IExtensible
	{
		
		public FindBuilds() {}
		private global::ProtoBuf.IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
