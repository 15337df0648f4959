/*
 * Pairs a required task id with a repeated list of lib.IdNumberVo entries, as fields 1 and 2.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace task
{
	[ProtoContract(Name = @"RoleTaskConditionInfo")]
	[Serializable]
	public class RoleTaskConditionInfo : IExtensible
	{
		public RoleTaskConditionInfo() {}
		
		private int _task_id;
		[ProtoMember(1, IsRequired = true, Name = @"task_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int task_id
		{
			get { return _task_id; }
			set { _task_id = value; }
		}
  
		/// <summary>
		/// Entries are written one per field-2 tag in list order and appended in that order on
		/// read; an empty list emits nothing.
		/// </summary>
		private readonly List<global::lib.IdNumberVo> _list = new List<global::lib.IdNumberVo>();
		[ProtoMember(2, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<global::lib.IdNumberVo> list
		{
			get { return _list; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
