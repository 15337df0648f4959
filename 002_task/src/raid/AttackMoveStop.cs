/*
 * Defines a protobuf-net message in which actor, position, rotation and timestamp are all
 * optional. Null references and a zero timestamp are omitted. An instance with nothing set
 * therefore serializes to an empty payload, apart from any stored extension data, and a reader
 * leaves those members at null and 0.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace raid
{
    [Serializable, ProtoContract(Name=@"AttackMoveStop")]
    public class AttackMoveStop : IExtensible
    {
        private lib.Actor _actor = null;
        private lib.Position _position = null;
        private lib.Rotation _rotation = null;
        private long _timestamp = default(long);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name=@"actor", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public lib.Actor actor
        {
            get { return _actor; }
            set { _actor = value; }
        }
        [ProtoMember(2, IsRequired = false, Name=@"position", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public lib.Position position
        {
            get { return _position; }
            set { _position = value; }
        }
        [ProtoMember(3, IsRequired = false, Name=@"rotation", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public lib.Rotation rotation
        {
            get { return _rotation; }
            set { _rotation = value; }
        }
        /// <summary>
        /// A timestamp of 0 cannot be told apart from one that was never sent, because both read
        /// back as the initializer value 0.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name=@"timestamp", DataFormat = DataFormat.TwosComplement)]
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
