/*
 * Protobuf-net message that returns a required task id together with a list of lib.Item entries.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using lib;

namespace task
{
    [Serializable, ProtoContract(Name=@"SubmitTaskResponse")]
    public partial class SubmitTaskResponse : IExtensible
    {
        
        private int _task_id;
        /// <summary>
        /// Field 1 is always written. An id of 300 encodes as 08 AC 02.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"task_id", DataFormat = DataFormat.TwosComplement)]
        public int task_id
        {
            get { return _task_id; }
            set { _task_id = value; }
        }
        /// <summary>
        /// The list of lib.Item has no setter and starts empty. Each item is written as a separate
        /// length-delimited field 2 entry, so an empty list writes nothing.
        /// </summary>
        private readonly List<lib.Item> _list = new List<lib.Item>();
        [ProtoMember(2, Name=@"list", DataFormat = DataFormat.Default)]
        public List<lib.Item> list
        {
          get { return _list; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
}
