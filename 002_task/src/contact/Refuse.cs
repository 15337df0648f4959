/*
 * Protobuf-net request that carries one required long target id under tag 1.
 */
using System;
using ProtoBuf;
namespace contact
{
	[Serializable, ProtoContract(Name=@"Refuse")]
	public class Refuse : IExtensible
	{

		/// <summary>
		/// Always written as key 0x08 plus the varint, even when zero.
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
