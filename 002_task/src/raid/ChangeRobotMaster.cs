/*
 * Defines a protobuf-net message that links two required long ids and adds one optional int. All
 * three are varint-encoded.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace raid
{
    [Serializable, ProtoContract(Name=@"ChangeRobotMaster")]
    public class ChangeRobotMaster : IExtensible
    {
        private long _robot_id;
        private long _master_id;
        private int _robot_ai = default(int);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name=@"robot_id", DataFormat = DataFormat.TwosComplement)]
        public long robot_id
        {
            get { return _robot_id; }
            set { _robot_id = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"master_id", DataFormat = DataFormat.TwosComplement)]
        public long master_id
        {
            get { return _master_id; }
            set { _master_id = value; }
        }
        /// <summary>
        /// Omitted when 0 because the initializer and the DefaultValue agree. If only one of them
        /// changed, the value a sender skipped would read back differently on the receiving side.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name=@"robot_ai", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int robot_ai
        {
            get { return _robot_ai; }
            set { _robot_ai = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
