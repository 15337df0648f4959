/*
 * Declares a message that pairs an optional actor, a lib.Actor sub-message, with a required skill
 * id, plus an empty reply type. protobuf-net maps the properties to fields 1 and 2 and keeps
 * unknown fields in each class's extension object.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace raid
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SkillOver")]
    public class SkillOver : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Null by default: a null actor is skipped on write, and a message without field 1 leaves
        /// it null, so readers must handle null.
        /// </summary>
        private lib.Actor _actor = default(lib.Actor);
        private int _skill_id;
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"actor", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public lib.Actor actor
        {
            get => _actor;
            set => _actor = value;
        }

        /// <summary>
        /// Required, so skill_id is sent even when it is 0, as 0x10 0x00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"skill_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skill_id
        {
            get => _skill_id;
            set => _skill_id = value;
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SkillOverResponse")]
    public class SkillOverResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// No fields, so the reply's bytes are empty apart from any captured extension data.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
