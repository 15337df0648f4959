/*
 * Models a nested skill listing for protobuf-net. The top message repeats SkillGroup records, an
 * optional rune_chip_number count and repeated SkillLose records. Each SkillGroup repeats
 * SkillInfo records, and each SkillInfo repeats plain int ids. Every repeated member is a get-only
 * list that the serializer appends into, so use a fresh object for each read. Each class keeps its
 * own extension store for unknown fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
using ProtoBuf.Meta;

namespace skill
{
	[ProtoContract(Name = @"SkillListResponse")]
	[Serializable]
	public class SkillListResponse : IExtensible
	{
		public SkillListResponse() {}
		
		/// <summary>
		/// Filled in wire order; an empty list writes nothing and reads back as empty, never null.
		/// </summary>
		private readonly List<global::skill.SkillListResponse.SkillGroup> _list = new List<global::skill.SkillListResponse.SkillGroup>();
		[ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::skill.SkillListResponse.SkillGroup> list
		{
			get { return _list; }
		}
  
		private int _rune_chip_number;
		/// <summary>
		/// A count of 0 is skipped when writing and restored as 0 when the field is absent.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = @"rune_chip_number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int rune_chip_number
		{
			get { return _rune_chip_number; }
			set { _rune_chip_number = value; }
		}
  
		/// <summary>
		/// Kept apart from list; each decoded SkillLose entry is appended here in the order it
		/// arrives.
		/// </summary>
		private readonly List<global::skill.SkillListResponse.SkillLose> _lose_list = new List<global::skill.SkillListResponse.SkillLose>();
		[ProtoMember(3, Name = @"lose_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::skill.SkillListResponse.SkillLose> lose_list
		{
			get { return _lose_list; }
		}
  
		/// <summary>
		/// Duplicate type values are not merged: every SkillGroup on the wire becomes its own entry
		/// in the outer list.
		/// </summary>
		[ProtoContract(Name = @"SkillGroup")]
		[Serializable]
		public class SkillGroup : IExtensible
		{
			public SkillGroup() {}
			
			private int _type;
			[ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int type
			{
				get { return _type; }
				set { _type = value; }
			}
    
			private readonly List<global::skill.SkillListResponse.SkillInfo> _list = new List<global::skill.SkillListResponse.SkillInfo>();
			[ProtoMember(2, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public List<global::skill.SkillListResponse.SkillInfo> list
			{
				get { return _list; }
			}
    
			private int _enable_skill_id;
			/// <summary>
			/// Optional here but required in SkillInfo; 0 is the default, so an id of 0 is left out
			/// and reads back as 0.
			/// </summary>
			[ProtoMember(3, IsRequired = false, Name = @"enable_skill_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[DefaultValue(default(int))]
			public int enable_skill_id
			{
				get { return _enable_skill_id; }
				set { _enable_skill_id = value; }
			}
    
			/// <summary>
			/// Starts at 1 and declares 1 as its default, so level 1 is never written, and a reader
			/// that finds no field 4 sees 1, not 0. Example: level 3 is sent as field 4 = 3, and
			/// level 0 is sent explicitly because it differs from the default.
			/// </summary>
			private int _level = (int)1;
			[ProtoMember(4, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[DefaultValue((int)1)]
			public int level
			{
				get { return _level; }
				set { _level = value; }
			}
    
			private bool _is_new;
			[ProtoMember(5, IsRequired = false, Name = @"is_new", DataFormat = global::ProtoBuf.DataFormat.Default)]
			[DefaultValue(default(bool))]
			public bool is_new
			{
				get { return _is_new; }
				set { _is_new = value; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
  
		[ProtoContract(Name = @"SkillLose")]
		[Serializable]
		public class SkillLose : IExtensible
		{
			public SkillLose() {}
			
			private int _skill_id;
			[ProtoMember(1, IsRequired = true, Name = @"skill_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int skill_id
			{
				get { return _skill_id; }
				set { _skill_id = value; }
			}
    
			private int _lose;
			/// <summary>
			/// Optional with default 0, so an entry may carry only its skill_id; lose then reads as
			/// 0.
			/// </summary>
			[ProtoMember(2, IsRequired = false, Name = @"lose", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[DefaultValue(default(int))]
			public int lose
			{
				get { return _lose; }
				set { _lose = value; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
  
		[ProtoContract(Name = @"SkillInfo")]
		[Serializable]
		public class SkillInfo : IExtensible
		{
			public SkillInfo() {}
			
			private int _group_id;
			[ProtoMember(1, IsRequired = true, Name = @"group_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int group_id
			{
				get { return _group_id; }
				set { _group_id = value; }
			}
  
			/// <summary>
			/// Repeated ints without packing: each id is written as its own tagged varint, so three
			/// ids produce three field-2 entries.
			/// </summary>
			private readonly List<int> _skill_list = new List<int>();
			[ProtoMember(2, Name = @"skill_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public List<int> skill_list
			{
				get { return _skill_list; }
			}
  
			private int _enable_skill_id;
			/// <summary>
			/// Required here, so the id is written even when it is 0, unlike the optional
			/// enable_skill_id of SkillGroup.
			/// </summary>
			[ProtoMember(3, IsRequired = true, Name = @"enable_skill_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int enable_skill_id
			{
				get { return _enable_skill_id; }
				set { _enable_skill_id = value; }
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
