/*
 * Protobuf-net message with no declared fields, so any fields it receives are held in the
 * extension object and written back when it is serialized again.
 */
using System;
using ProtoBuf;

namespace group {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ContributeResponse")]
	public partial class ContributeResponse : global::ProtoBuf.IExtensible
	{
		
		public ContributeResponse() {}
		private global::ProtoBuf.IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
