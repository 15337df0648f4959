/*
 * Protobuf-net message that returns one required RoleTaskInfo, nested under field 1.
 */
using System;
using ProtoBuf;

namespace task
{
    [Serializable, ProtoContract(Name=@"CancelTaskResponse")]
    public partial class CancelTaskResponse : IExtensible
    {
        
        private task.RoleTaskInfo _info;
        [ProtoMember(1, IsRequired = true, Name=@"info", DataFormat = DataFormat.Default)]
        public task.RoleTaskInfo info
        {
            get { return _info; }
            set { _info = value; }
        }
        /// <summary>
        /// The store for unrecognised fields is only allocated when GetExtensionObject is called
        /// with createIfMissing set.
        /// </summary>
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
}
