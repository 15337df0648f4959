/*
 * Protobuf-net reply with a single required nested FriendsInfo under tag 1, the same shape as the
 * by-name reply.
 */
using System;
using ProtoBuf;
namespace contact
{
	[Serializable, ProtoContract(Name=@"AddFriendResponse")]
	public class AddFriendResponse : IExtensible
	{

		/// <summary>
		/// Null until assigned; the nested record is written as a length-prefixed submessage.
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
