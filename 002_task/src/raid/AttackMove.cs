/*
 * Defines a protobuf-net message that pairs an optional actor and an optional timestamp with a
 * required current position. An optional member that equals its DefaultValue is left off the wire,
 * so a receiver reads a null actor or a timestamp of 0 whether the sender left it unset or set it
 * to that default.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace raid
{
    [Serializable, ProtoContract(Name=@"AttackMove")]
    public class AttackMove : IExtensible
    {
        private lib.Actor _actor = null;
        /// <summary>
        /// Required nested message, written as a length-prefixed sub-message each time the object
        /// is serialized.
        /// </summary>
        private lib.Position _current_position;
        private long _timestamp = default(long);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name=@"actor", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public lib.Actor actor
        {
            get { return _actor; }
            set { _actor = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"current_position", DataFormat = DataFormat.Default)]
        public lib.Position current_position
        {
            get { return _current_position; }
            set { _current_position = value; }
        }
        [ProtoMember(3, IsRequired = false, Name=@"timestamp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
