/*
 * Protobuf-net message that wraps one required RoleTaskConditionInfo, nested under field 1.
 */
using System;
using ProtoBuf;

namespace task
{
    [Serializable, ProtoContract(Name=@"UpdateTaskAtuoSendResponse")]
    public partial class UpdateTaskAtuoSendResponse : IExtensible
    {
        
        private task.RoleTaskConditionInfo _info;
        /// <summary>
        /// The nested message uses its own contract and is written length-prefixed, with the tag
        /// byte 0A.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"info", DataFormat = DataFormat.Default)]
        public task.RoleTaskConditionInfo info
        {
            get { return _info; }
            set { _info = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
}
