#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace raid
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CityMapMembersResponse")]
    public class CityMapMembersResponse : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Readonly and created up front, so roles is never null. Deserializing appends each
        /// decoded entry to this same list, so reading into an instance that already holds entries
        /// adds to them rather than replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<CityMapMembersResponse.RoleInfo> _roles = new global::System.Collections.Generic.List<CityMapMembersResponse.RoleInfo>();

        /// <summary>
        /// protobuf-net calls this to reach the holder for fields it does not recognise, and
        /// creates that holder in extensionObject only when createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        /// <summary>
        /// Repeated field 1 with no packing: every entry goes out as its own length-delimited
        /// record tagged 0x0A, so an empty list writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"roles", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<CityMapMembersResponse.RoleInfo> roles => _roles;

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RoleInfo")]
        public class RoleInfo : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Fields 1 to 4 are marked required, so they are written even when 0 or empty; a
            /// role_id of 5 encodes as the bytes 0x08 0x05.
            /// </summary>
            private long _role_id;
            private string _role_name;
            private int _career;
            private int _level;
            /// <summary>
            /// These three initializers must match the DefaultValue attributes below. A value equal
            /// to its default is left out on write, and a reader restores it only from this
            /// initializer, so a vip of 0 and a missing vip look the same.
            /// </summary>
            private int _vip = default(int);
            private int _combat = default(int);
            private bool _friend = default(bool);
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
            /// Strings go out as length-prefixed UTF-8 under tag 0x12, so "ab" becomes 0x12 0x02
            /// followed by the two character bytes.
            /// </summary>
            [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"role_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string role_name
            {
                get => _role_name;
                set => _role_name = value;
            }

            [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"career", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int career
            {
                get => _career;
                set => _career = value;
            }

            [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int level
            {
                get => _level;
                set => _level = value;
            }

            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int vip
            {
                get => _vip;
                set => _vip = value;
            }

            [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"combat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int combat
            {
                get => _combat;
                set => _combat = value;
            }

            /// <summary>
            /// Booleans use plain varint format, so true is sent as 0x38 0x01 and false is omitted
            /// because it equals the default.
            /// </summary>
            [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"friend", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(default(bool))]
            public bool friend
            {
                get => _friend;
                set => _friend = value;
            }
        }
    }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
