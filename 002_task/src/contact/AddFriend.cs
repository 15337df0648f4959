/*
 * Protobuf-net request naming one role by a required long id under tag 1.
 */
using System;
using ProtoBuf;
namespace contact
{
	[Serializable, ProtoContract(Name=@"AddFriend")]
	public class AddFriend : IExtensible
	{

		/// <summary>
		/// Encoded as key 0x08 and then the varint, so id 5 becomes 0x08 0x05.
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
