/*
 * Describes a task entry for protobuf-net: required taskId, type and state ints, a repeated list
 * of lib.IdNumberVo conditions, and an optional long submit_time.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
using ProtoBuf.Meta;

namespace task
{
	[ProtoContract(Name = @"RoleTaskInfo")]
	[Serializable]
	public class RoleTaskInfo : IExtensible
	{
		public RoleTaskInfo() {}
		
		private int _taskId;
		[ProtoMember(1, IsRequired = true, Name = @"taskId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int taskId
		{
			get { return _taskId; }
			set { _taskId = value; }
		}
  
		private int _type;
		[ProtoMember(2, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
  
		private readonly List<global::lib.IdNumberVo> _conditions = new List<global::lib.IdNumberVo>();
		/// <summary>
		/// Decoded conditions are appended to this instance, so a reused object keeps its earlier
		/// entries; an empty list writes nothing.
		/// </summary>
		[ProtoMember(3, Name = @"conditions", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::lib.IdNumberVo> conditions
		{
			get { return _conditions; }
		}
  
		private int _state;
		/// <summary>
		/// Required, so a state of 0 is still written; taskId and type behave the same way.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name = @"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int state
		{
			get { return _state; }
			set { _state = value; }
		}
  
		private long _submit_time;
		/// <summary>
		/// A long encoded as a varint; 0 is the default and is left out, so an unset time reads
		/// back as 0, and a negative time costs ten bytes.
		/// </summary>
		[ProtoMember(5, IsRequired = false, Name = @"submit_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(long))]
		public long submit_time
		{
			get { return _submit_time; }
			set { _submit_time = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
