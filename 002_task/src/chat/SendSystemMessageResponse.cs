/*
 * Protobuf-net reply carrying one required string under tag 1, which every serialization writes as
 * a length-delimited UTF-8 field.
 */
using System;
using ProtoBuf;
namespace chat
{
	[Serializable, ProtoContract(Name=@"SendSystemMessageResponse")]
	public class SendSystemMessageResponse : IExtensible
	{

		/// <summary>
		/// Its wire key is 0x0A, field 1 with the length-delimited wire type.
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
