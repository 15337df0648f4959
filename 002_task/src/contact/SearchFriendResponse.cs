/*
 * Protobuf-net reply carrying a repeated list of FriendsInfo records under tag 1; an empty result
 * encodes to zero bytes.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace contact
{
	[Serializable, ProtoContract(Name=@"SearchFriendResponse")]
	public class SearchFriendResponse : IExtensible
	{

		/// <summary>
		/// Has no setter and is created up front, so it is never null; decoding appends each tag-1
		/// record as an element.
		/// </summary>
		private readonly List<contact.FriendsInfo> _infos = new List<contact.FriendsInfo>();
		[ProtoMember(1, Name=@"infos", DataFormat = DataFormat.Default)]
		public List<contact.FriendsInfo> infos
		{
			get { return _infos; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
