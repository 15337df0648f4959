/*
 * Protobuf-net message that carries one required TaskConditionType value under field 1.
 */
using System;
using ProtoBuf;

namespace task
{
    [Serializable, ProtoContract(Name=@"TaskConditionUpdate")]
    public partial class TaskConditionUpdate : IExtensible
    {
        
        private task.TaskConditionType _type;
        /// <summary>
        /// The enum is written as a varint of its mapped integer value. Being required, it is sent
        /// even when that value is 0.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public task.TaskConditionType type
        {
            get { return _type; }
            set { _type = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
}
