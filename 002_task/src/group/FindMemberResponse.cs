/*
 * Protobuf-net message returning a list of Member entries plus three optional counters. Each
 * Member is written as a separate length-delimited field 1, in list order. Within Member, fields 1
 * to 6 are required and always written, while contribute, history_contribute and last_login are
 * optional and skipped at zero. Both the outer and nested types keep an extension object, so
 * unknown fields survive a read and rewrite.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace group {
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FindMemberResponse")]
	public partial class FindMemberResponse : global::ProtoBuf.IExtensible
	{
		
		public FindMemberResponse() {}
		
		/// <summary>
		/// No setter: the list is created once here, filled with Add and appended to by the
		/// deserializer. Reading into a non-empty instance therefore keeps earlier members ahead of
		/// new ones.
		/// </summary>
		private readonly global::System.Collections.Generic.List<group.FindMemberResponse.Member> _members = new global::System.Collections.Generic.List<group.FindMemberResponse.Member>();
		[global::ProtoBuf.ProtoMember(1, Name=@"members", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<group.FindMemberResponse.Member> members
		{
			get { return _members; }
		}
		
		/// <summary>
		/// Omitted at zero like member_max and level below, so an absent field and an explicit 0
		/// read back the same.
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
		
		[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Member")]
		public partial class Member : global::ProtoBuf.IExtensible
		{
			
			public Member() {}
			
			/// <summary>
			/// Required 64-bit id under key 0x08 inside the nested message; it is written even when
			/// 0.
			/// </summary>
			private long _role_id;
			[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public long role_id
			{
				get { return _role_id; }
				set { _role_id = value; }
			}
			
			/// <summary>
			/// Has no initializer, so it stays null until set or read from the wire.
			/// </summary>
			private string _role_name;
			[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"role_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
			public string role_name
			{
				get { return _role_name; }
				set { _role_name = value; }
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
			
			/// <summary>
			/// Required, so the enum is written even when it holds its zero member, which is also
			/// its value on a new instance.
			/// </summary>
			private GroupPosition _position;
			[global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public GroupPosition position
			{
				get { return _position; }
				set { _position = value; }
			}
			
			/// <summary>
			/// From here the fields are optional and skipped at zero. A member with contribute 0
			/// and history_contribute 500 writes only key 0x40 and the varint 0xF4 0x03.
			/// </summary>
			private long _contribute = default(long);
			[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"contribute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(long))]
			public long contribute
			{
				get { return _contribute; }
				set { _contribute = value; }
			}
			
			private long _history_contribute = default(long);
			[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"history_contribute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(long))]
			public long history_contribute
			{
				get { return _history_contribute; }
				set { _history_contribute = value; }
			}

            /// <summary>
            /// An Int32 varint under key 0x48; this type fixes no unit for it, and 0 is not
            /// written.
            /// </summary>
            private int _last_login = default(int);
            [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"last_login", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int last_login
            {
                get { return _last_login; }
                set { _last_login = value; }
            }

            /// <summary>
            /// Holds any fields the nested Member does not declare, created on demand by
            /// Extensible.GetExtensionObject.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		
	}
	
}
