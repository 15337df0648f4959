/*
 * Protobuf-net message that returns a list of RoleTaskInfo, an optional leave_times count, and an
 * unpacked list of integer task ids.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace task
{
    [Serializable, ProtoContract(Name=@"FreshTaskDailyResponse")]
    public partial class FreshTaskDailyResponse : IExtensible
    {
        /// <summary>
        /// Each RoleTaskInfo is written as its own length-delimited field 1 entry. The list has no
        /// setter, and a read appends into it.
        /// </summary>
        private readonly List<task.RoleTaskInfo> _list = new List<task.RoleTaskInfo>();
        [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
        public List<task.RoleTaskInfo> list
        {
          get { return _list; }
        }
    
        private int _leave_times;
        /// <summary>
        /// A value of 0 is not written, and a missing field 2 reads back as 0.
        /// </summary>
        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name=@"leave_times", DataFormat = DataFormat.TwosComplement)]
        public int leave_times
        {
            get { return _leave_times; }
            set { _leave_times = value; }
        }
        private readonly List<int> _tasks = new List<int>();
        /// <summary>
        /// Not packed, so every id carries its own tag. For example, [5, 6] encodes as 18 05 18 06.
        /// An empty list adds no bytes.
        /// </summary>
        [ProtoMember(3, Name=@"tasks", DataFormat = DataFormat.TwosComplement)]
        public List<int> tasks
        {
          get { return _tasks; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
}
