/*
 * Protobuf-net reply holding one required bool under tag 1, written even when it is false.
 */
using System;
using ProtoBuf;
namespace contact
{
	[Serializable, ProtoContract(Name=@"RefuseResponse")]
	public class RefuseResponse : IExtensible
	{

		/// <summary>
		/// False encodes as 0x08 0x00 and true as 0x08 0x01.
		/// </summary>
		private bool _state;
		[ProtoMember(1, IsRequired = true, Name=@"state", DataFormat = DataFormat.Default)]
		public bool state
		{
			get { return _state; }
			set { _state = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
