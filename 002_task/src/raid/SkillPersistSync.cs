/*
 * Defines a protobuf-net message with a required actor and two optional ints that default to 0. A
 * zero in either int is omitted and reads back as 0.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace raid
{
    [Serializable, ProtoContract(Name=@"SkillPersistSync")]
    public class SkillPersistSync : IExtensible
    {
        private lib.Actor _actor;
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
        /// Because 0 is the DefaultValue, a sender cannot mark this field as explicitly zero. Only
        /// nonzero values appear on the wire, and the same applies to mp_value.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name=@"hp_value", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int hp_value
        {
            get { return _hp_value; }
            set { _hp_value = value; }
        }
        [ProtoMember(3, IsRequired = false, Name=@"mp_value", DataFormat = DataFormat.TwosComplement)]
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
