/*
 * Protobuf-net message pairing a required task id with an optional daily_times counter.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace task
{
    [Serializable, ProtoContract(Name=@"ExpCancelResponse")]
    public partial class ExpCancelResponse : IExtensible
    {
        
        private int _task_id;
        /// <summary>
        /// Field 1 is always written, even when the id is 0.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"task_id", DataFormat = DataFormat.TwosComplement)]
        public int task_id
        {
            get { return _task_id; }
            set { _task_id = value; }
        }
        private int _daily_times = default(int);
        /// <summary>
        /// daily_times is optional with a default of 0. A value of 0 is left off the wire, and a
        /// reader that finds no field 2 gets 0, so "zero" and "absent" look the same. A value of 3
        /// adds the bytes 10 03.
        /// </summary>
        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name=@"daily_times", DataFormat = DataFormat.TwosComplement)]
        public int daily_times
        {
            get { return _daily_times; }
            set { _daily_times = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
}
