/*
 * Holds a required group id as protobuf field 1; it is always written, so a group id of 0 is still
 * sent on the wire.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace skill
{
	[ProtoContract(Name = @"SwitchSkill")]
	[Serializable]
	public class SwitchSkill : IExtensible
	{
		public SwitchSkill() {}
		
		private int _group_id;
		[ProtoMember(1, IsRequired = true, Name = @"group_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int group_id
		{
			get { return _group_id; }
			set { _group_id = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
