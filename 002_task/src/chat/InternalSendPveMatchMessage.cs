/*
 * Protobuf-net message that carries a text payload together with a room identifier. Both members
 * are marked required, so every serialization writes each one, even when it is empty or zero.
 */
using System;
using ProtoBuf;
namespace chat
{
	[Serializable, ProtoContract(Name=@"InternalSendPveMatchMessage")]
	public class InternalSendPveMatchMessage : IExtensible
	{

		private string _message_detail;
		[ProtoMember(1, IsRequired = true, Name=@"message_detail", DataFormat = DataFormat.Default)]
		public string message_detail
		{
			get { return _message_detail; }
			set { _message_detail = value; }
		}
		/// <summary>
		/// Written as a plain varint under tag 2, so room 300 goes out as 0x10 0xAC 0x02.
		/// </summary>
		private long _room_id;
		[ProtoMember(2, IsRequired = true, Name=@"room_id", DataFormat = DataFormat.TwosComplement)]
		public long room_id
		{
			get { return _room_id; }
			set { _room_id = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
