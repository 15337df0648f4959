/*
 * Protobuf-net message returning a repeated list of ApplyRole entries plus three optional
 * counters. Each ApplyRole is encoded as its own length-delimited field 1 (key byte 0x0A), so two
 * entries produce two field-1 records in list order. The nested ApplyRole has its own field
 * numbering and its own extension slot, and all five of its fields are required.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace group {
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FindApplyResponse")]
	public partial class FindApplyResponse : global::ProtoBuf.IExtensible
	{
		
		public FindApplyResponse() {}
		
		/// <summary>
		/// Readonly and exposed without a setter, so callers fill it with Add. The deserializer
		/// appends into this same list, so merging into an existing instance adds entries after
		/// those already present. An empty list writes no bytes.
		/// </summary>
		private readonly global::System.Collections.Generic.List<group.FindApplyResponse.ApplyRole> _applys = new global::System.Collections.Generic.List<group.FindApplyResponse.ApplyRole>();
		[global::ProtoBuf.ProtoMember(1, Name=@"applys", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<group.FindApplyResponse.ApplyRole> applys
		{
			get { return _applys; }
		}
		
		/// <summary>
		/// These three counters are omitted at zero, so a reader sees 0 both when 0 was sent and
		/// when nothing was sent.
		/// </summary>
		private int _member_number = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"member_number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int member_number
		{
			get { return _member_number; }
			set { _member_number = value; }
		}
		
		private int _member_max = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"member_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int member_max
		{
			get { return _member_max; }
			set { _member_max = value; }
		}
		
		private int _level = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		
		[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ApplyRole")]
		public partial class ApplyRole : global::ProtoBuf.IExtensible
		{
			
			public ApplyRole() {}
			
			/// <summary>
			/// Every ApplyRole field is required and written each time; role_id is a 64-bit varint
			/// under key 0x08 inside the nested message.
			/// </summary>
			private long _role_id;
			[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public long role_id
			{
				get { return _role_id; }
				set { _role_id = value; }
			}
			
			/// <summary>
			/// Has no initializer, so name stays null until it is assigned or read.
			/// </summary>
			private string _name;
			[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public string name
			{
				get { return _name; }
				set { _name = value; }
			}
			
			private int _level;
			[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int level
			{
				get { return _level; }
				set { _level = value; }
			}
			
			private int _career;
			[global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"career", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int career
			{
				get { return _career; }
				set { _career = value; }
			}
			
			private int _combat;
			[global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"combat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int combat
			{
				get { return _combat; }
				set { _combat = value; }
			}
			private global::ProtoBuf.IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		
	}
	
}
