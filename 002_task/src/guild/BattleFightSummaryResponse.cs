/*
 * Reports the state of a battle fight as eight 32-bit varint fields under tags 1 to 8. Six are
 * required and always written, even when zero. self_number and emery_number are optional and leave
 * the wire when zero, so a reader cannot tell a sent zero from an absent field. The wire identity
 * is the tag, not the property name, so reordering the properties here changes nothing, while
 * renumbering a ProtoMember breaks every peer.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace guild
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleFightSummaryResponse")]
    public partial class BattleFightSummaryResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Tag 1, required. Under TwosComplement a value of -1 encodes as ten bytes, while a value
        /// from 0 to 127 fits in one.
        /// </summary>
        private int _escape_time;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"escape_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int escape_time
        {
            get { return _escape_time; }
            set { _escape_time = value; }
        }

        /// <summary>
        /// Tag 2 here, whereas BattleSync sends self_score under tag 1. Because of this, the two
        /// messages cannot be decoded as each other.
        /// </summary>
        private int _self_score;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"self_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int self_score
        {
            get { return _self_score; }
            set { _self_score = value; }
        }

            /// <summary>
            /// Optional tag 3 with default 0. It is skipped on write when it is 0, and it stays 0
            /// when absent on read.
            /// </summary>
            private int _self_number = default(int);
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"self_number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int self_number
            {
                get { return _self_number; }
            set { _self_number = value; }
            }

        private int _emery_score;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"emery_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int emery_score
        {
            get { return _emery_score; }
            set { _emery_score = value; }
        }

            /// <summary>
            /// Optional tag 5, with the same rule as self_number: a 0 is never sent and an absent
            /// field reads as 0.
            /// </summary>
            private int _emery_number = default(int);
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"emery_number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int emery_number
            {
                get { return _emery_number; }
            set { _emery_number = value; }
            }

        /// <summary>
        /// Tags 6 to 8, here and below, are required and written on every serialize.
        /// </summary>
        private int _ranking;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"ranking", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ranking
        {
            get { return _ranking; }
            set { _ranking = value; }
        }

        private int _killed;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"killed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int killed
        {
            get { return _killed; }
            set { _killed = value; }
        }

        private int _score;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int score
        {
            get { return _score; }
            set { _score = value; }
        }
        /// <summary>
        /// Retains unknown tags, for example a ninth field from a newer peer, so they are
        /// re-emitted on the next write.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
#pragma warning restore CS1591, CS0612, CS3021
