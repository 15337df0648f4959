/*
 * Protobuf-net reply with one required string field, tag 1, written length-prefixed even when
 * empty.
 */
using System;
using ProtoBuf;
namespace chat
{
	[Serializable, ProtoContract(Name=@"SystemNoticeResponse")]
	public class SystemNoticeResponse : IExtensible
	{

		private string _info;
		[ProtoMember(1, IsRequired = true, Name=@"info", DataFormat = DataFormat.Default)]
		public string info
		{
			get { return _info; }
			set { _info = value; }
		}
		/// <summary>
		/// Stores fields with unknown tags so that they are kept across re-encoding.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
