/*
 * Defines a protobuf-net message of one required actor and three required ints. Every field is
 * written on each serialization, zeros included, so the payload size depends only on the actor and
 * on how many bytes each varint needs.
 */
using System;
using ProtoBuf;
namespace raid
{
    [Serializable, ProtoContract(Name=@"SkillEffectSync")]
    public class SkillEffectSync : IExtensible
    {
        private lib.Actor _actor;
        /// <summary>
        /// Written as a plain varint: a value such as 300 takes two bytes, and a negative value
        /// takes ten.
        /// </summary>
        private int _effect_type;
        private int _effect_value;
        private int _duration;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name=@"actor", DataFormat = DataFormat.Default)]
        public lib.Actor actor
        {
            get { return _actor; }
            set { _actor = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"effect_type", DataFormat = DataFormat.TwosComplement)]
        public int effect_type
        {
            get { return _effect_type; }
            set { _effect_type = value; }
        }
        [ProtoMember(3, IsRequired = true, Name=@"effect_value", DataFormat = DataFormat.TwosComplement)]
        public int effect_value
        {
            get { return _effect_value; }
            set { _effect_value = value; }
        }
        [ProtoMember(4, IsRequired = true, Name=@"duration", DataFormat = DataFormat.TwosComplement)]
        public int duration
        {
            get { return _duration; }
            set { _duration = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
