/*
 * Protobuf-net request that combines a message type, its text and an optional target. The type and
 * the text are always written, while target_id is left off the wire whenever it equals zero.
 */
using System;
using ProtoBuf;
namespace chat
{
	[Serializable, ProtoContract(Name=@"SendMessage")]
	public class SendMessage : IExtensible
	{

		/// <summary>
		/// The enum travels as its underlying integer, varint encoded.
		/// </summary>
		private chat.MessageType _type;
		[ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
		public chat.MessageType type
		{
			get { return _type; }
			set { _type = value; }
		}
		private string _detail;
		[ProtoMember(2, IsRequired = true, Name=@"detail", DataFormat = DataFormat.Default)]
		public string detail
		{
			get { return _detail; }
			set { _detail = value; }
		}
		/// <summary>
		/// This has no initializer and a DefaultValue of 0, so a zero is never sent and a missing
		/// tag 3 decodes as 0.
		/// </summary>
		private long _target_id;
		[ProtoMember(3, IsRequired = false, Name=@"target_id", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(default(long))]
		public long target_id
		{
			get { return _target_id; }
			set { _target_id = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
