/*
 * Protobuf-net message with no declared fields; only kept unknown fields can give it a non-empty
 * encoding.
 */
using System;
using ProtoBuf;
namespace contact
{
	[Serializable, ProtoContract(Name=@"KaKaoInvitation")]
	public class KaKaoInvitation : IExtensible
	{

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
