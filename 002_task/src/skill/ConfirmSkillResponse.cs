/*
 * An empty protobuf reply; its serialized body holds nothing but any unknown fields kept from an
 * earlier read.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace skill
{
	[ProtoContract(Name = @"ConfirmSkillResponse")]
	[Serializable]
	public class ConfirmSkillResponse : IExtensible
	{
		public ConfirmSkillResponse() {}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
