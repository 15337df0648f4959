/*
 * Declares a request and reply pair of protobuf-net messages: the request carries one required
 * hero id, and the reply carries a role id and a hero id. Both are plain data holders whose
 * attributed properties the serializer maps to field numbers 1 and 2, with unknown fields kept in
 * an extension object.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace raid
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SwitchHero")]
    public class SwitchHero : global::ProtoBuf.IExtensible
    {
        private int _hero_id;
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// Required, so a hero_id of 0 is still sent as 0x08 0x00 rather than omitted; under
        /// two's-complement varint encoding, a negative value takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"hero_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hero_id
        {
            get => _hero_id;
            set => _hero_id = value;
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"SwitchHeroResponse")]
    public class SwitchHeroResponse : global::ProtoBuf.IExtensible
    {
        private long _role_id;
        private int _hero_id;
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long role_id
        {
            get => _role_id;
            set => _role_id = value;
        }
        /// <summary>
        /// Field 2 follows the 64-bit role_id, and both use varint encoding, so only the field
        /// number keeps them apart on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"hero_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int hero_id
        {
            get => _hero_id;
            set => _hero_id = value;
        }
    }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
