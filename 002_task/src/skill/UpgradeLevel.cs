/*
 * Holds one required type number as varint field 1; protobuf-net writes it even when it is 0, and
 * any int passes through unchanged.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace skill
{
	[ProtoContract(Name = @"UpgradeLevel")]
	[Serializable]
	public class UpgradeLevel : IExtensible
	{
		public UpgradeLevel() {}
		
		private int _type;
		[ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
