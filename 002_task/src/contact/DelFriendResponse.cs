/*
 * Protobuf-net reply that echoes a single required long id under tag 1.
 */
using System;
using ProtoBuf;
namespace contact
{
	[Serializable, ProtoContract(Name=@"DelFriendResponse")]
	public class DelFriendResponse : IExtensible
	{

		/// <summary>
		/// Varint of the two's-complement value, so a negative id costs ten bytes on the wire.
		/// </summary>
		private long _friend_id;
		[ProtoMember(1, IsRequired = true, Name=@"friend_id", DataFormat = DataFormat.TwosComplement)]
		public long friend_id
		{
			get { return _friend_id; }
			set { _friend_id = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
