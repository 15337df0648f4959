/*
 * Has no fields; serializing it yields an empty body unless unknown fields were captured in its
 * extension store during a read.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace skill
{
	[ProtoContract(Name = @"SwitchSkillResponse")]
	[Serializable]
	public class SwitchSkillResponse : IExtensible
	{
		public SwitchSkillResponse() {}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
