/*
 * Protobuf-net request with one required string under tag 1, written length-prefixed as UTF-8 even
 * when it is empty.
 */
using System;
using ProtoBuf;
namespace chat
{
	[Serializable, ProtoContract(Name=@"SendChatMessage")]
	public class SendChatMessage : IExtensible
	{

		/// <summary>
		/// Its wire key is (1 &lt;&lt; 3) | 2 = 0x0A, the length-delimited wire type for field 1.
		/// </summary>
		private string _message_detail;
		[ProtoMember(1, IsRequired = true, Name=@"message_detail", DataFormat = DataFormat.Default)]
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
