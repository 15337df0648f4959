/*
 * Protobuf-net request message with no declared fields; its extension object retains any unknown
 * input.
 */
using System;
using ProtoBuf;

namespace group {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FindGroupSkill")]
	public partial class FindGroupSkill : global::ProtoBuf.IExtensible
	{
		
		public FindGroupSkill() {}
		
		private global::ProtoBuf.IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
