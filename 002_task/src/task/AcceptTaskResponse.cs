/*
 * Protobuf-net message that returns one RoleTaskInfo as required field 1. It is encoded as a
 * length-delimited nested message.
 */
using System;
using ProtoBuf;

namespace task
{
    [Serializable, ProtoContract(Name=@"AcceptTaskResponse")]
    public partial class AcceptTaskResponse : IExtensible
    {
        
        private task.RoleTaskInfo _info;
        /// <summary>
        /// DataFormat.Default on a class-typed member means the RoleTaskInfo is serialized with its
        /// own contract inside this message.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"info", DataFormat = DataFormat.Default)]
        public task.RoleTaskInfo info
        {
            get { return _info; }
            set { _info = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
}
