/*
 * Describes the battle preparation phase in thirteen fields. Tags 1 to 9 are required: the two
 * side names as strings and seven 32-bit varint counters. Tags 10 to 13 are optional time values
 * that are dropped from the wire when zero. A message with all four optional fields at zero
 * therefore carries only tags 1 to 9, and the reader sees zeros for the rest. The wire meaning
 * depends only on each ProtoMember tag and format, so the property order here is free to change,
 * but tags must stay fixed.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace guild
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattlePrepareSummaryResponse")]
    public partial class BattlePrepareSummaryResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Tag 1, required, and written even when zero.
        /// </summary>
        private int _escape_time;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"escape_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int escape_time
        {
            get { return _escape_time; }
            set { _escape_time = value; }
        }

        /// <summary>
        /// Tag 2, a string sent length-prefixed in UTF-8.
        /// </summary>
        private string _self_name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"self_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string self_name
        {
            get { return _self_name; }
            set { _self_name = value; }
        }

        private int _self_score;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"self_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int self_score
        {
            get { return _self_score; }
            set { _self_score = value; }
        }

        /// <summary>
        /// Tag 4. It pairs with self_name at tag 2, and both are required strings.
        /// </summary>
        private string _emery_name;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"emery_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string emery_name
        {
            get { return _emery_name; }
            set { _emery_name = value; }
        }

        /// <summary>
        /// Tag 5. Here the score of the other side follows its name, unlike
        /// BattleFightSummaryResponse, where emery_score is tag 4.
        /// </summary>
        private int _emery_score;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"emery_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int emery_score
        {
            get { return _emery_score; }
            set { _emery_score = value; }
        }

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

        /// <summary>
        /// Tag 8, a required int. Its values are not interpreted within this class.
        /// </summary>
        private int _behavior;
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"behavior", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int behavior
        {
            get { return _behavior; }
            set { _behavior = value; }
        }

        /// <summary>
        /// Tag 9 is the last required field.
        /// </summary>
        private int _score;
        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int score
        {
            get { return _score; }
            set { _score = value; }
        }

        /// <summary>
        /// Optional tag 10 with default 0. It is skipped on write when it is 0, and it stays 0 when
        /// absent on read.
        /// </summary>
        private int _escape_start_time = default(int);
            [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"escape_start_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int escape_start_time
            {
                get { return _escape_start_time; }
            set { _escape_start_time = value; }
            }

        /// <summary>
        /// Optional tag 11, with the same zero-omission rule.
        /// </summary>
        private int _escape_rest_time = default(int);
            [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"escape_rest_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int escape_rest_time
            {
                get { return _escape_rest_time; }
            set { _escape_rest_time = value; }
            }

        /// <summary>
        /// Optional tag 12, omitted from the wire when 0.
        /// </summary>
        private int _escape_start_time_max = default(int);
            [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"escape_start_time_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int escape_start_time_max
            {
                get { return _escape_start_time_max; }
            set { _escape_start_time_max = value; }
            }

        /// <summary>
        /// Optional tag 13, omitted from the wire when 0.
        /// </summary>
        private int _escape_rest_time_max = default(int);
            [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name = @"escape_rest_time_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int escape_rest_time_max
            {
                get { return _escape_rest_time_max; }
            set { _escape_rest_time_max = value; }
            }
            /// <summary>
            /// Retains tags above 13, or any other undeclared tag, for re-sending.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
#pragma warning restore CS1591, CS0612, CS3021
