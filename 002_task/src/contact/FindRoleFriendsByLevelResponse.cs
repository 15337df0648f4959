/*
 * Protobuf-net reply carrying a repeated list of FriendsInfo records together with the relation
 * level they were listed under.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace contact
{
	[Serializable, ProtoContract(Name=@"FindRoleFriendsByLevelResponse")]
	public class FindRoleFriendsByLevelResponse : IExtensible
	{

		/// <summary>
		/// Has no setter and is never null; decoding adds one element for each tag-1 record, and an
		/// empty list writes no bytes.
		/// </summary>
		private readonly List<contact.FriendsInfo> _list = new List<contact.FriendsInfo>();
		[ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
		public List<contact.FriendsInfo> list
		{
			get { return _list; }
		}
		/// <summary>
		/// Defaults to APPLY in both the initializer and the attribute, so APPLY is omitted on the
		/// wire and restored on read.
		/// </summary>
		private contact.RelationLevel _relation_level = contact.RelationLevel.APPLY;
		[ProtoMember(2, IsRequired = false, Name=@"relation_level", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(contact.RelationLevel.APPLY)]
		public contact.RelationLevel relation_level
		{
			get { return _relation_level; }
			set { _relation_level = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
