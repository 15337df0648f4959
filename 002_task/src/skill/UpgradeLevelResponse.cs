/*
 * Pairs a type number with a new level; both fields are required, so each is written on every
 * serialization, even when 0.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace skill
{
	[ProtoContract(Name = @"UpgradeLevelResponse")]
	[Serializable]
	public class UpgradeLevelResponse : IExtensible
	{
		public UpgradeLevelResponse() {}
		
		private int _type;
		[ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
  
		private int _new_level;
		/// <summary>
		/// Unlike the optional level fields in BattleSkillInfo and SkillGroup, this one declares no
		/// default, so the serializer never skips it.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"new_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int new_level
		{
			get { return _new_level; }
			set { _new_level = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
