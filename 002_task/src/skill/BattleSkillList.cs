/*
 * A protobuf message with no fields of its own; it serializes to an empty body, apart from any
 * unknown fields kept from a read.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace skill
{
	[ProtoContract(Name = @"BattleSkillList")]
	[Serializable]
	public class BattleSkillList : IExtensible
	{
		public BattleSkillList() {}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
