/*
 * Describes a list of battle skill entries for protobuf-net. The outer message repeats nested
 * BattleSkillInfo records under field 1, and each record has a required type and skill id and an
 * optional new flag and level. Deserializing fills the existing list in place. Both classes keep
 * unrecognized fields in their own extension store, so those fields survive a read followed by a
 * write.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
using ProtoBuf.Meta;

namespace skill
{
	[ProtoContract(Name = @"BattleSkillListResponse")]
	[Serializable]
	public class BattleSkillListResponse : IExtensible
	{
		public BattleSkillListResponse() {}
		
		/// <summary>
		/// Get-only and created up front: the serializer appends decoded entries to this instance,
		/// so reading into a reused object adds to what is there instead of replacing it.
		/// </summary>
		private readonly List<global::skill.BattleSkillListResponse.BattleSkillInfo> _list = new List<global::skill.BattleSkillListResponse.BattleSkillInfo>();
		[ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::skill.BattleSkillListResponse.BattleSkillInfo> list
		{
			get { return _list; }
		}
  
		[ProtoContract(Name = @"BattleSkillInfo")]
		[Serializable]
		public class BattleSkillInfo : IExtensible
		{
			public BattleSkillInfo() {}
			
			private int _type;
			[ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int type
			{
				get { return _type; }
				set { _type = value; }
			}
    
			private int _skill_id;
			[ProtoMember(2, IsRequired = true, Name = @"skill_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int skill_id
			{
				get { return _skill_id; }
				set { _skill_id = value; }
			}
    
			private bool _has_new;
			/// <summary>
			/// Optional with default false, so only a true flag is put on the wire.
			/// </summary>
			[ProtoMember(3, IsRequired = false, Name = @"has_new", DataFormat = global::ProtoBuf.DataFormat.Default)]
			[DefaultValue(default(bool))]
			public bool has_new
			{
				get { return _has_new; }
				set { _has_new = value; }
			}
    
			private int _level;
			/// <summary>
			/// Level 0 is the default and is not written; a reader that finds no field 4 sees 0.
			/// </summary>
			[ProtoMember(4, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[DefaultValue(default(int))]
			public int level
			{
				get { return _level; }
				set { _level = value; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}  
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
