/*
 * Protobuf-net message that describes a chat line as delivered: who sent it, the text and its
 * type. Only message_detail and type are required and always written. The seven optional fields
 * carry DefaultValue attributes that match their initializers. A field equal to its default is
 * therefore left off the wire, and an absent field decodes back to that same value, so optional
 * and unset look alike after a round trip.
 */
using System;
using ProtoBuf;
namespace chat
{
	[Serializable, ProtoContract(Name=@"SendMessageResponse")]
	public class SendMessageResponse : IExtensible
	{

		private long _send_id = default(long);
		[ProtoMember(1, IsRequired = false, Name=@"send_id", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(default(long))]
		public long send_id
		{
			get { return _send_id; }
			set { _send_id = value; }
		}
		/// <summary>
		/// Starts as an empty string rather than null, matching its DefaultValue of "", so an
		/// unsent name reads back as empty.
		/// </summary>
		private string _send_name = string.Empty;
		[ProtoMember(2, IsRequired = false, Name=@"send_name", DataFormat = DataFormat.Default)]
		[System.ComponentModel.DefaultValueAttribute("")]
		public string send_name
		{
			get { return _send_name; }
			set { _send_name = value; }
		}
		private int _career = default(int);
		[ProtoMember(3, IsRequired = false, Name=@"career", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(default(int))]
		public int career
		{
			get { return _career; }
			set { _career = value; }
		}
		private int _send_vip = default(int);
		[ProtoMember(4, IsRequired = false, Name=@"send_vip", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(default(int))]
		public int send_vip
		{
			get { return _send_vip; }
			set { _send_vip = value; }
		}
		/// <summary>
		/// Required and without an initializer, so it stays null until it is assigned.
		/// </summary>
		private string _message_detail;
		[ProtoMember(5, IsRequired = true, Name=@"message_detail", DataFormat = DataFormat.Default)]
		public string message_detail
		{
			get { return _message_detail; }
			set { _message_detail = value; }
		}
		/// <summary>
		/// Tag 6 follows optional tags 1 to 4; the tag numbers, not declaration grouping, define
		/// the wire layout.
		/// </summary>
		private chat.MessageType _type;
		[ProtoMember(6, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
		public chat.MessageType type
		{
			get { return _type; }
			set { _type = value; }
		}
		private int _send_level = default(int);
		[ProtoMember(7, IsRequired = false, Name=@"send_level", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(default(int))]
		public int send_level
		{
			get { return _send_level; }
			set { _send_level = value; }
		}
		/// <summary>
		/// False is the default and is omitted; true is sent as key 0x40 followed by 0x01.
		/// </summary>
		private bool _is_friend = default(bool);
		[ProtoMember(8, IsRequired = false, Name=@"is_friend", DataFormat = DataFormat.Default)]
		[System.ComponentModel.DefaultValueAttribute(default(bool))]
		public bool is_friend
		{
			get { return _is_friend; }
			set { _is_friend = value; }
		}
		/// <summary>
		/// A signed int sent as a plain varint rather than zigzag, so a negative value is
		/// sign-extended to ten bytes.
		/// </summary>
		private int _combat = default(int);
		[ProtoMember(9, IsRequired = false, Name=@"combat", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(default(int))]
		public int combat
		{
			get { return _combat; }
			set { _combat = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
