/*
 * Sends a type number and a has_new flag; both are required, so each is always written, even as 0
 * or false.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace skill
{
	[ProtoContract(Name = @"ConfirmSkill")]
	[Serializable]
	public class ConfirmSkill : IExtensible
	{
		public ConfirmSkill() {}
		
		private int _type;
		[ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
  
		private bool _has_new;
		/// <summary>
		/// Unlike the optional has_new in BattleSkillInfo, this flag has no default, and a false
		/// value still takes up its own field.
		/// </summary>
		[ProtoMember(2, IsRequired = true, Name = @"has_new", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public bool has_new
		{
			get { return _has_new; }
			set { _has_new = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
