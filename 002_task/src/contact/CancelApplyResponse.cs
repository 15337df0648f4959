/*
 * Protobuf-net message with no declared fields. It encodes to zero bytes unless it has kept
 * unknown fields from a decode.
 */
using System;
using ProtoBuf;
namespace contact
{
	[Serializable, ProtoContract(Name=@"CancelApplyResponse")]
	public class CancelApplyResponse : IExtensible
	{

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
