/*
 * Protobuf-net request that carries one required long target id under tag 1.
 */
using System;
using ProtoBuf;
namespace contact
{
	[Serializable, ProtoContract(Name=@"CancelApply")]
	public class CancelApply : IExtensible
	{

		/// <summary>
		/// Sent as a varint, so a target id of 130 encodes as 0x08 0x82 0x01.
		/// </summary>
		private long _target_id;
		[ProtoMember(1, IsRequired = true, Name=@"target_id", DataFormat = DataFormat.TwosComplement)]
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
