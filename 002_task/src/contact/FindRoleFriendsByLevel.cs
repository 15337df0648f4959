/*
 * Protobuf-net request for a page of related roles, filtered by relation level and online flag.
 * All four fields are optional, and their initializers match their DefaultValue attributes. A
 * request with every value at its default therefore encodes to no bytes and decodes back
 * unchanged.
 */
using System;
using ProtoBuf;
namespace contact
{
	[Serializable, ProtoContract(Name=@"FindRoleFriendsByLevel")]
	public class FindRoleFriendsByLevel : IExtensible
	{

		/// <summary>
		/// With page_start 2 and page_size 20 the two fields encode as 0x08 0x02 0x10 0x14; zeros
		/// are omitted.
		/// </summary>
		private int _page_start = default(int);
		[ProtoMember(1, IsRequired = false, Name=@"page_start", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(default(int))]
		public int page_start
		{
			get { return _page_start; }
			set { _page_start = value; }
		}
		private int _page_size = default(int);
		[ProtoMember(2, IsRequired = false, Name=@"page_size", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(default(int))]
		public int page_size
		{
			get { return _page_size; }
			set { _page_size = value; }
		}
		/// <summary>
		/// APPLY is both the initializer and the DefaultValue, so an APPLY filter is not sent, and
		/// a missing tag 3 reads back as APPLY.
		/// </summary>
		private contact.RelationLevel _relation_level = contact.RelationLevel.APPLY;
		[ProtoMember(3, IsRequired = false, Name=@"relation_level", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(contact.RelationLevel.APPLY)]
		public contact.RelationLevel relation_level
		{
			get { return _relation_level; }
			set { _relation_level = value; }
		}
		/// <summary>
		/// Only true is written; false is the default and is dropped.
		/// </summary>
		private bool _on_line = default(bool);
		[ProtoMember(4, IsRequired = false, Name=@"on_line", DataFormat = DataFormat.Default)]
		[System.ComponentModel.DefaultValueAttribute(default(bool))]
		public bool on_line
		{
			get { return _on_line; }
			set { _on_line = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
