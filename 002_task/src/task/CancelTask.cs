/*
 * Protobuf-net message that carries one required integer task id under field 1.
 */
using System;
using ProtoBuf;

namespace task
{
    [Serializable, ProtoContract(Name=@"CancelTask")]
    public partial class CancelTask : IExtensible
    {
        
        private int _task_id;
        /// <summary>
        /// Worked example: a task_id of 300 goes out as the tag byte 08 followed by the varint
        /// bytes AC 02.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"task_id", DataFormat = DataFormat.TwosComplement)]
        public int task_id
        {
            get { return _task_id; }
            set { _task_id = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
}
