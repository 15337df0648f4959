/*
 * Holds two raid messages for protobuf-net: one with no fields at all and one with a single
 * optional size value. Neither contains logic, and each keeps unrecognised wire fields in its
 * extension object.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace raid
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RaidLoadingSuccess2")]
    public class RaidLoadingSuccess2 : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// With no members, an instance serializes to an empty payload unless extension data was
        /// captured when it was read.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }


    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CityRefresh")]
    public class CityRefresh : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Optional with a default of 0. A request_size of 0 is not written, and a reader that sees
        /// no field 1 leaves this at 0, so the two cases cannot be told apart.
        /// </summary>
        private int _request_size = default(int);
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"request_size", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int request_size
        {
            get => _request_size;
            set => _request_size = value;
        }
    }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
