/*
 * Protobuf-net message with the same shape as the other RoleTaskInfo wrappers: one required nested
 * RoleTaskInfo under field 1.
 */
using System;
using ProtoBuf;

namespace task
{
    [Serializable, ProtoContract(Name=@"ActiveTaskAtuoSendResponse")]
    public partial class ActiveTaskAtuoSendResponse : IExtensible
    {
        
        private task.RoleTaskInfo _info;
        [ProtoMember(1, IsRequired = true, Name=@"info", DataFormat = DataFormat.Default)]
        public task.RoleTaskInfo info
        {
            get { return _info; }
            set { _info = value; }
        }
        /// <summary>
        /// Unknown fields found while reading are parked here and written back out when the message
        /// is serialized again.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
}
