/*
 * Protobuf-net message that carries one required integer task id. Any fields read from the wire
 * that are not in this contract are kept in the extension store.
 */
using System;
using ProtoBuf;

namespace task
{
    [Serializable, ProtoContract(Name=@"AcceptTask")]
    public partial class AcceptTask : IExtensible
    {
        
        private int _task_id;
        /// <summary>
        /// Because the field is required, field 1 is written even when the id is 0. The
        /// TwosComplement varint makes a negative id take ten bytes.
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
