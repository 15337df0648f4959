/*
 * Protobuf-net record for one related role. It is reused as the list element in the search and
 * lookup replies and as the nested value of the add-friend replies. Tags 1 to 5 are required and
 * written on every encode, even when they are zero. Tags 6 to 11 are optional and dropped whenever
 * they equal their defaults of 0, false or an empty string, so those values read back as defaults
 * when they are missing.
 */
using System;
using ProtoBuf;
namespace contact
{
	[Serializable, ProtoContract(Name=@"FriendsInfo")]
	public class FriendsInfo : IExtensible
	{

		private long _friend_id;
		[ProtoMember(1, IsRequired = true, Name=@"friend_id", DataFormat = DataFormat.TwosComplement)]
		public long friend_id
		{
			get { return _friend_id; }
			set { _friend_id = value; }
		}
		/// <summary>
		/// Required with no initializer, so it is null until assigned.
		/// </summary>
		private string _friend_nick_name;
		[ProtoMember(2, IsRequired = true, Name=@"friend_nick_name", DataFormat = DataFormat.Default)]
		public string friend_nick_name
		{
			get { return _friend_nick_name; }
			set { _friend_nick_name = value; }
		}
		private int _career;
		[ProtoMember(3, IsRequired = true, Name=@"career", DataFormat = DataFormat.TwosComplement)]
		public int career
		{
			get { return _career; }
			set { _career = value; }
		}
		private int _level;
		[ProtoMember(4, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		/// <summary>
		/// Unlike the request and the list reply, this field has no APPLY initializer, so a new
		/// instance starts at the enum's zero value.
		/// </summary>
		private contact.RelationLevel _relation_level;
		[ProtoMember(5, IsRequired = true, Name=@"relation_level", DataFormat = DataFormat.TwosComplement)]
		public contact.RelationLevel relation_level
		{
			get { return _relation_level; }
			set { _relation_level = value; }
		}
		/// <summary>
		/// An optional int: a value of 0 is not sent, and a missing tag 6 decodes as 0.
		/// </summary>
		private int _combat = default(int);
		[ProtoMember(6, IsRequired = false, Name=@"combat", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(default(int))]
		public int combat
		{
			get { return _combat; }
			set { _combat = value; }
		}
		/// <summary>
		/// Plain int, varint encoded; a 0 here cannot be told apart from an absent field after
		/// decoding.
		/// </summary>
		private int _off_line_time = default(int);
		[ProtoMember(7, IsRequired = false, Name=@"off_line_time", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(default(int))]
		public int off_line_time
		{
			get { return _off_line_time; }
			set { _off_line_time = value; }
		}
		private int _vip = default(int);
		[ProtoMember(8, IsRequired = false, Name=@"vip", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(default(int))]
		public int vip
		{
			get { return _vip; }
			set { _vip = value; }
		}
		/// <summary>
		/// Tag 9 follows the same rule as the other optional ints: omitted at 0, restored as 0.
		/// </summary>
		private int _next_time = default(int);
		[ProtoMember(9, IsRequired = false, Name=@"next_time", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(default(int))]
		public int next_time
		{
			get { return _next_time; }
			set { _next_time = value; }
		}
		/// <summary>
		/// Only true goes on the wire, as key 0x50 followed by 0x01; false is omitted.
		/// </summary>
		private bool _self_has = default(bool);
		[ProtoMember(10, IsRequired = false, Name=@"self_has", DataFormat = DataFormat.Default)]
		[System.ComponentModel.DefaultValueAttribute(default(bool))]
		public bool self_has
		{
			get { return _self_has; }
			set { _self_has = value; }
		}
		/// <summary>
		/// Initialised to an empty string that matches its DefaultValue of "", so an unsent id
		/// reads back as empty.
		/// </summary>
		private string _kakao_id = string.Empty;
		[ProtoMember(11, IsRequired = false, Name=@"kakao_id", DataFormat = DataFormat.Default)]
		[System.ComponentModel.DefaultValueAttribute("")]
		public string kakao_id
		{
			get { return _kakao_id; }
			set { _kakao_id = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
