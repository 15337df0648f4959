/*
 * Defines a protobuf-net message with nine fields numbered 1 to 9. Of these, actor, skill_id,
 * timestamp and cooldown are required and the rest are optional. Required members are always
 * written. Optional ones are skipped when they equal their DefaultValue, so target_id, hp_value
 * and mp_value of 0 and a null position or rotation never reach the wire.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace raid
{
    [Serializable, ProtoContract(Name=@"AttackResponse")]
    public class AttackResponse : IExtensible
    {
        /// <summary>
        /// Required but with no initializer, so it stays null until a caller or the deserializer
        /// assigns it.
        /// </summary>
        private lib.Actor _actor;
        private int _skill_id;
        private long _target_id = default(long);
        private long _timestamp;
        private lib.Position _position = null;
        private lib.Rotation _rotation = null;
        private int _cooldown;
        private int _hp_value = default(int);
        private int _mp_value = default(int);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name=@"actor", DataFormat = DataFormat.Default)]
        public lib.Actor actor
        {
            get { return _actor; }
            set { _actor = value; }
        }
        /// <summary>
        /// Members are identified on the wire by field number, not by name. Renumbering a member
        /// breaks compatibility with peers that still use the old numbers.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"skill_id", DataFormat = DataFormat.TwosComplement)]
        public int skill_id
        {
            get { return _skill_id; }
            set { _skill_id = value; }
        }
        /// <summary>
        /// TwosComplement writes a plain varint: a small non-negative id takes one or two bytes,
        /// while a negative value such as -1 takes ten.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name=@"target_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long target_id
        {
            get { return _target_id; }
            set { _target_id = value; }
        }
        [ProtoMember(4, IsRequired = true, Name=@"timestamp", DataFormat = DataFormat.TwosComplement)]
        public long timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }
        [ProtoMember(5, IsRequired = false, Name=@"position", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public lib.Position position
        {
            get { return _position; }
            set { _position = value; }
        }
        [ProtoMember(6, IsRequired = false, Name=@"rotation", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public lib.Rotation rotation
        {
            get { return _rotation; }
            set { _rotation = value; }
        }
        [ProtoMember(7, IsRequired = true, Name=@"cooldown", DataFormat = DataFormat.TwosComplement)]
        public int cooldown
        {
            get { return _cooldown; }
            set { _cooldown = value; }
        }
        /// <summary>
        /// A value of 0 is omitted, so a reader cannot tell an explicit zero from an absent field.
        /// The same holds for mp_value.
        /// </summary>
        [ProtoMember(8, IsRequired = false, Name=@"hp_value", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int hp_value
        {
            get { return _hp_value; }
            set { _hp_value = value; }
        }
        [ProtoMember(9, IsRequired = false, Name=@"mp_value", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int mp_value
        {
            get { return _mp_value; }
            set { _mp_value = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
