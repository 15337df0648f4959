/*
 * Protobuf-net message that pairs a sender's id and name with the message text. All three members
 * are required and written on every encode. Tags 1 to 3 identify the fields on the wire, so they
 * must stay stable on both sending and receiving sides.
 */
using System;
using ProtoBuf;
namespace chat
{
	[Serializable, ProtoContract(Name=@"SendChatMessageResponse")]
	public class SendChatMessageResponse : IExtensible
	{

		/// <summary>
		/// Sent as a varint of the two's-complement value, so a negative id takes the full ten
		/// bytes.
		/// </summary>
		private long _send_role_id;
		[ProtoMember(1, IsRequired = true, Name=@"send_role_id", DataFormat = DataFormat.TwosComplement)]
		public long send_role_id
		{
			get { return _send_role_id; }
			set { _send_role_id = value; }
		}
		private string _send_role_name;
		[ProtoMember(2, IsRequired = true, Name=@"send_role_name", DataFormat = DataFormat.Default)]
		public string send_role_name
		{
			get { return _send_role_name; }
			set { _send_role_name = value; }
		}
		private string _message_detail;
		[ProtoMember(3, IsRequired = true, Name=@"message_detail", DataFormat = DataFormat.Default)]
		public string message_detail
		{
			get { return _message_detail; }
			set { _message_detail = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
