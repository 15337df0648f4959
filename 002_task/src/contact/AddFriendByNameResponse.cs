/*
 * Protobuf-net reply that wraps exactly one required FriendsInfo record under tag 1.
 */
using System;
using ProtoBuf;
namespace contact
{
	[Serializable, ProtoContract(Name=@"AddFriendByNameResponse")]
	public class AddFriendByNameResponse : IExtensible
	{

		/// <summary>
		/// Serialized as a length-delimited nested message with key 0x0A, followed by the byte
		/// length of the encoded FriendsInfo.
		/// </summary>
		private contact.FriendsInfo _friendInfo;
		[ProtoMember(1, IsRequired = true, Name=@"friendInfo", DataFormat = DataFormat.Default)]
		public contact.FriendsInfo friendInfo
		{
			get { return _friendInfo; }
			set { _friendInfo = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
