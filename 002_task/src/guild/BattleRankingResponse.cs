/*
 * Returns a battle ranking as a repeated list of Detail entries under tag 1, plus an optional
 * Detail for the caller under tag 2. For example, three entries plus a set self are written as
 * three tag-1 records and then one tag-2 record, each a length-delimited Detail. Detail is a
 * nested message with six required fields and its own extension store.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace guild
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleRankingResponse")]
    public partial class BattleRankingResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Backing field for self. It is declared before the list, but the tag numbers decide wire
        /// order, not declaration order.
        /// </summary>
        private guild.BattleRankingResponse.Detail _self;
        /// <summary>
        /// The list is read-only and created up front, so it is never null. Deserializing into an
        /// existing instance appends Details after the ones already present.
        /// </summary>
        private readonly global::System.Collections.Generic.List<BattleRankingResponse.Detail> _list = new global::System.Collections.Generic.List<BattleRankingResponse.Detail>();
        [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<guild.BattleRankingResponse.Detail> list
        {
            get { return _list; }
        }

        /// <summary>
        /// Optional nested message with default null. When it is null, nothing is written, and a
        /// message without tag 2 leaves self null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"self", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public guild.BattleRankingResponse.Detail self
        {
            get { return _self; }
            set { _self = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Detail")]
        public partial class Detail : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Tag 1 of Detail. Detail tags count from 1 again, independent of the outer message's
            /// tags.
            /// </summary>
            private int _ranking;
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"ranking", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int ranking
            {
                get { return _ranking; }
                set { _ranking = value; }
            }

            /// <summary>
            /// A 64-bit varint, unlike the 32-bit counters around it.
            /// </summary>
            private long _group_id;
            [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"group_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public long group_id
            {
                get { return _group_id; }
                set { _group_id = value; }
            }

            /// <summary>
            /// Required string, sent length-prefixed in UTF-8.
            /// </summary>
            private string _name;
            [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string name
            {
                get { return _name; }
                set { _name = value; }
            }

            private int _level;
            [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int level
            {
                get { return _level; }
                set { _level = value; }
            }

            /// <summary>
            /// Tags 5 and 6, attend and wins, are required ints. They are written even when zero.
            /// </summary>
            private int _attend;
            [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"attend", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int attend
            {
                get { return _attend; }
                set { _attend = value; }
            }

            private int _wins;
            [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"wins", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int wins
            {
                get { return _wins; }
                set { _wins = value; }
            }

            /// <summary>
            /// Each Detail keeps its own unknown fields, separate from the outer message's store.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }

    }
}
#pragma warning restore CS1591, CS0612, CS3021
