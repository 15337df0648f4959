/*
 * Returns a battle report as a repeated list of Summary entries under tag 1. Each Summary is a
 * length-delimited nested message with six required fields. An empty list writes no bytes at all.
 * Summary and the outer class each keep their own extension store, so unknown tags inside an entry
 * stay with that entry.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace guild
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleReportReponse")]
    public partial class BattleReportReponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The list is read-only and created up front, so callers add to it and never assign it.
        /// Reading into an existing instance appends to the entries already present.
        /// </summary>
        private readonly global::System.Collections.Generic.List<BattleReportReponse.Summary> _list = new global::System.Collections.Generic.List<BattleReportReponse.Summary>();
        [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<guild.BattleReportReponse.Summary> list
        {
            get { return _list; }
        }

            [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Summary")]
            public partial class Summary : global::ProtoBuf.IExtensible
            {
                /// <summary>
                /// Tag 1 of Summary, a required 32-bit varint. Summary's tags are independent of
                /// the outer message's tags.
                /// </summary>
                private int _ranking;
                [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ranking", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
                public int ranking
                {
                    get { return _ranking; }
                    set { _ranking = value; }
                }

                /// <summary>
                /// Tag 2, a 64-bit role id. It is written even when it is 0.
                /// </summary>
                private long _role_id;
                [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
                public long role_id
                {
                    get { return _role_id; }
                    set { _role_id = value; }
                }

                /// <summary>
                /// Tag 3, a required string sent in UTF-8 with a length prefix.
                /// </summary>
                private string _name;
                [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
                public string name
                {
                    get { return _name; }
                    set { _name = value; }
                }

                /// <summary>
                /// Tags 4 to 6 (kill, dead, score) are required 32-bit varints, always written.
                /// </summary>
                private int _kill;
                [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"kill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
                public int kill
                {
                    get { return _kill; }
                    set { _kill = value; }
                }

                private int _dead;
                [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"dead", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
                public int dead
                {
                    get { return _dead; }
                    set { _dead = value; }
                }

                private int _score;
                [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
                public int score
                {
                    get { return _score; }
                    set { _score = value; }
                }
                /// <summary>
                /// Holds unknown fields for this one Summary entry.
                /// </summary>
                private global::ProtoBuf.IExtension extensionObject;
                global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                    => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }

        /// <summary>
        /// Holds unknown fields at the outer message level, apart from the per-entry stores.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
}
}

#pragma warning restore CS1591, CS0612, CS3021
