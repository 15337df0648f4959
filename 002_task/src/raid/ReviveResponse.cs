/*
 * Defines a protobuf-net message with a required actor and hp and an optional position, rotation
 * and second actor named master. The optional references default to null and are written only when
 * set, so a receiver finds them null when the sender left them out.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace raid
{
    [Serializable, ProtoContract(Name=@"ReviveResponse")]
    public class ReviveResponse : IExtensible
    {
        /// <summary>
        /// Required yet uninitialized, so it is null until a caller or the deserializer assigns it.
        /// </summary>
        private lib.Actor _actor;
        private int _hp;
        private lib.Position _position = null;
        private lib.Rotation _rotation = null;
        /// <summary>
        /// Uses the same lib.Actor contract as actor, written as its own sub-message under field 5.
        /// </summary>
        private lib.Actor _master = null;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name=@"actor", DataFormat = DataFormat.Default)]
        public lib.Actor actor
        {
            get { return _actor; }
            set { _actor = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"hp", DataFormat = DataFormat.TwosComplement)]
        public int hp
        {
            get { return _hp; }
            set { _hp = value; }
        }
        [ProtoMember(3, IsRequired = false, Name=@"position", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public lib.Position position
        {
            get { return _position; }
            set { _position = value; }
        }
        [ProtoMember(4, IsRequired = false, Name=@"rotation", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public lib.Rotation rotation
        {
            get { return _rotation; }
            set { _rotation = value; }
        }
        [ProtoMember(5, IsRequired = false, Name=@"master", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public lib.Actor master
        {
            get { return _master; }
            set { _master = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
