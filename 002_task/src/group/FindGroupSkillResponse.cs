/*
 * Protobuf-net message returning a list of SkillInfo entries. Each entry is a nested message with
 * a required id and level and an optional self_level, and becomes one length-delimited field 1
 * record in list order.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace group {
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FindGroupSkillResponse")]
	public partial class FindGroupSkillResponse : global::ProtoBuf.IExtensible
	{
		
		public FindGroupSkillResponse() {}
		
		/// <summary>
		/// Getter-only list, filled through Add. Deserialization appends to it, and an empty list
		/// contributes no bytes.
		/// </summary>
		private readonly global::System.Collections.Generic.List<group.FindGroupSkillResponse.SkillInfo> _skills = new global::System.Collections.Generic.List<group.FindGroupSkillResponse.SkillInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"skills", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<group.FindGroupSkillResponse.SkillInfo> skills
		{
			get { return _skills; }
		}
	
		private global::ProtoBuf.IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		
		[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SkillInfo")]
		public partial class SkillInfo : global::ProtoBuf.IExtensible
		{
			
			public SkillInfo() {}
			
			private int _id;
			[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int id
			{
				get { return _id; }
				set { _id = value; }
			}
			
			private int _level;
			[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int level
			{
				get { return _level; }
				set { _level = value; }
			}
			
			/// <summary>
			/// Optional, unlike id and level: a self_level of 0 is not written. A SkillInfo with id
			/// 3, level 2 and self_level 0 therefore encodes as just 0x08 0x03 0x10 0x02.
			/// </summary>
			private int _self_level = default(int);
			[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"self_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(int))]
			public int self_level
			{
				get { return _self_level; }
				set { _self_level = value; }
			}
			private global::ProtoBuf.IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		
	}
	
}
