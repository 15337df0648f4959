/*
 * Holds a single required skill id, serialized by protobuf-net as varint field 1 and written even
 * when it is 0.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace skill
{
	[ProtoContract(Name = @"SwitchRune")]
	[Serializable]
	public class SwitchRune : IExtensible
	{
		public SwitchRune() {}
		
		private int _skill_id;
		/// <summary>
		/// No setter check: any int, including a negative one, is accepted and encoded.
		/// </summary>
		[ProtoMember(1, IsRequired = true, Name = @"skill_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int skill_id
		{
			get { return _skill_id; }
			set { _skill_id = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
