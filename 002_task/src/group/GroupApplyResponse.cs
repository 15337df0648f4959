/*
 * Protobuf-net message carrying a required group id and an optional group name.
 */
using System;
using ProtoBuf;

namespace group {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GroupApplyResponse")]
	public partial class GroupApplyResponse : global::ProtoBuf.IExtensible
	{
		
		public GroupApplyResponse() {}
		
		/// <summary>
		/// Always written, even when it is 0.
		/// </summary>
		private long _group_id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"group_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long group_id
		{
			get { return _group_id; }
			set { _group_id = value; }
		}
		
		/// <summary>
		/// Starts as string.Empty to match DefaultValue(""), so an omitted name reads back empty,
		/// not null, and an empty name is not written.
		/// </summary>
		private string _group_name = string.Empty;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"group_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string group_name
		{
			get { return _group_name; }
			set { _group_name = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
