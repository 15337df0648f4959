/*
 * Protobuf-net message that carries one required integer task id under field 1.
 */
using System;
using ProtoBuf;

namespace task
{
    [Serializable, ProtoContract(Name=@"ExpCancel")]
    public partial class ExpCancel : IExtensible
    {
        
        private int _task_id;
        /// <summary>
        /// Required, so the id is written on every send, 0 included. An id of 5 encodes as 08 05.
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
