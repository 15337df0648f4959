/*
 * Pushes the live battle state in five required 32-bit varint fields under tags 1 to 5, and every
 * one is written even when zero. The field names match those in BattleFightSummaryResponse, but
 * the tags do not. For example, here self_score is tag 1 and emery_score is tag 2, while there
 * they are tags 2 and 4. So one message's bytes decode into the other's fields under different
 * names.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace guild
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleSync")]
    public partial class BattleSync : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Tag 1, required.
        /// </summary>
        private int _self_score;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"self_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int self_score
        {
            get { return _self_score; }
            set { _self_score = value; }
        }

        /// <summary>
        /// Tag 2, required.
        /// </summary>
        private int _emery_score;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"emery_score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int emery_score
        {
            get { return _emery_score; }
            set { _emery_score = value; }
        }

        /// <summary>
        /// Tag 3, required. A ranking of 0 is still sent explicitly.
        /// </summary>
        private int _ranking;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"ranking", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ranking
        {
            get { return _ranking; }
            set { _ranking = value; }
        }

        /// <summary>
        /// Tag 4, required.
        /// </summary>
        private int _killed;
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"killed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int killed
        {
            get { return _killed; }
            set { _killed = value; }
        }

        /// <summary>
        /// Tag 5, required and the last declared field.
        /// </summary>
        private int _score;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int score
        {
            get { return _score; }
            set { _score = value; }
        }
        /// <summary>
        /// Keeps undeclared tags so a newer peer's extra fields survive re-serialization.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}
#pragma warning restore CS1591, CS0612, CS3021
