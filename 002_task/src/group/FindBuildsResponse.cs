/*
 * Protobuf-net message listing builds, each a nested BuildInfo with a required type and level.
 * Every entry is written as its own length-delimited field 1, in list order.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace group {
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FindBuildsResponse")]
	public partial class FindBuildsResponse : global::ProtoBuf.IExtensible
	{
		
		public FindBuildsResponse() {}
		/// <summary>
		/// Getter-only list, so it is filled with Add. Deserializing appends each BuildInfo record
		/// to it, and an empty list writes nothing.
		/// </summary>
		private readonly global::System.Collections.Generic.List<group.FindBuildsResponse.BuildInfo> _builds = new global::System.Collections.Generic.List<group.FindBuildsResponse.BuildInfo>();
		[global::ProtoBuf.ProtoMember(1, Name=@"builds", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<group.FindBuildsResponse.BuildInfo> builds
		{
			get { return _builds; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		
		[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuildInfo")]
		public partial class BuildInfo : global::ProtoBuf.IExtensible
		{
			
			public BuildInfo() {}
			
			/// <summary>
			/// Written even when it is the enum's zero member, which is its value on a new
			/// instance.
			/// </summary>
			private BuildType _type;
			[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public BuildType type
			{
				get { return _type; }
				set { _type = value; }
			}
			
			/// <summary>
			/// Required even at zero: a level of 0 still costs the key byte 0x10 and one value
			/// byte.
			/// </summary>
			private int _level;
			[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
			public int level
			{
				get { return _level; }
				set { _level = value; }
			}
			private global::ProtoBuf.IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		
	}
	
}
