/*
 * Answers a battle leave with a required city flag and an optional map id. For example, city =
 * true with map_id = 0 sends only tag 1, because a zero map id is left off the wire.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace guild
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleLeaveResponse")]
    public partial class BattleLeaveResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Tag 1, required, so false is still written explicitly as a varint 0.
        /// </summary>
        private bool _city;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"city", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool city
        {
            get { return _city; }
            set { _city = value; }
        }

        /// <summary>
        /// Optional tag 2 with default 0. A reader cannot tell a sent 0 from an omitted field.
        /// </summary>
        private int _map_id = default(int);
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"map_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int map_id
            {
                get { return _map_id; }
            set { _map_id = value; }
            }
            /// <summary>
            /// Keeps unrecognized tags so they round-trip through this message.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
#pragma warning restore CS1591, CS0612, CS3021
