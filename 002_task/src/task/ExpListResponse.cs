/*
 * Protobuf-net message with a packed list of integer task ids and three required integer counters.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace task
{
    [Serializable, ProtoContract(Name=@"ExpListResponse")]
    public partial class ExpListResponse : IExtensible
    {
        /// <summary>
        /// The list is created with the instance and has no setter, so it is never null.
        /// Deserialization adds items into this same list.
        /// </summary>
        private readonly List<int> _tasks = new List<int>();
        /// <summary>
        /// Packed: all ids share one length-delimited block. For example, [3, 270] encodes as 0A 03
        /// 03 8E 02, where 8E 02 is the varint for 270. An empty list writes nothing.
        /// </summary>
        [ProtoMember(1, Options = MemberSerializationOptions.Packed, Name=@"tasks", DataFormat = DataFormat.TwosComplement)]
        public List<int> tasks
        {
          get { return _tasks; }
        }
    
        private int _daily_times;
        /// <summary>
        /// Required, so field 2 is written even when the count is 0.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"daily_times", DataFormat = DataFormat.TwosComplement)]
        public int daily_times
        {
            get { return _daily_times; }
            set { _daily_times = value; }
        }
        private int _next_time_escape;
        /// <summary>
        /// Required field 3, written on every send as a signed varint.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name=@"next_time_escape", DataFormat = DataFormat.TwosComplement)]
        public int next_time_escape
        {
            get { return _next_time_escape; }
            set { _next_time_escape = value; }
        }
        private int _free_refresh_times;
        /// <summary>
        /// Required field 4. A value of 2 encodes as 20 02.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name=@"free_refresh_times", DataFormat = DataFormat.TwosComplement)]
        public int free_refresh_times
        {
            get { return _free_refresh_times; }
            set { _free_refresh_times = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
}
