/*
 * Holds repeated RoleTaskInfo records under field 1, plus two optional counters,
 * today_daily_number and leave_times, serialized by protobuf-net.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;
using ProtoBuf.Meta;

namespace task
{
	[ProtoContract(Name = @"FindRoleTaskResponse")]
	[Serializable]
	public class FindRoleTaskResponse : IExtensible
	{
		public FindRoleTaskResponse() {}
		
		/// <summary>
		/// Get-only; deserializing appends each RoleTaskInfo to this list, so reusing the object
		/// across reads piles up entries.
		/// </summary>
		private readonly List<global::task.RoleTaskInfo> _list = new List<global::task.RoleTaskInfo>();
		[ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::task.RoleTaskInfo> list
		{
			get { return _list; }
		}
  
		private int _today_daily_number;
		/// <summary>
		/// Both counters default to 0, which is skipped when writing; after reading, a missing
		/// field and an explicit 0 cannot be told apart.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name = @"today_daily_number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int today_daily_number
		{
			get { return _today_daily_number; }
			set { _today_daily_number = value; }
		}
  
		private int _leave_times;
		[ProtoMember(3, IsRequired = false, Name = @"leave_times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int leave_times
		{
			get { return _leave_times; }
			set { _leave_times = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
