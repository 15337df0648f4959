/*
 * Protobuf-net reply that holds a single required int under tag 1. It is written as a varint on
 * every encode, even when the value is zero.
 */
using System;
using ProtoBuf;
namespace chat
{
	[Serializable, ProtoContract(Name=@"LockResponse")]
	public class LockResponse : IExtensible
	{

		private int _lockedAt;
		[ProtoMember(1, IsRequired = true, Name=@"lockedAt", DataFormat = DataFormat.TwosComplement)]
		public int lockedAt
		{
			get { return _lockedAt; }
			set { _lockedAt = value; }
		}
		/// <summary>
		/// Keeps fields with undeclared tags so that they survive a decode and re-encode.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
