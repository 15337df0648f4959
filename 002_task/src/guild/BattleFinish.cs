/*
 * Reports the end of a battle: a required win flag, a required score, and a repeated list of
 * lib.Item entries. Both the flag and the score are sent even when false or zero.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace guild
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleFinish")]
    public partial class BattleFinish : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Tag 1, a bool written as a varint 0 or 1.
        /// </summary>
        private bool _win;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"win", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool win
        {
            get { return _win; }
            set { _win = value; }
        }

        private int _score;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int score
        {
            get { return _score; }
            set { _score = value; }
        }

        /// <summary>
        /// The list is read-only and created up front, so it is never null. Callers fill it rather
        /// than replace it. Each item goes out as its own length-delimited tag-3 record, so an
        /// empty list writes nothing. Deserializing into an existing instance appends to the items
        /// already present.
        /// </summary>
        private readonly global::System.Collections.Generic.List<lib.Item> _list = new global::System.Collections.Generic.List<lib.Item>();
        [global::ProtoBuf.ProtoMember(3, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<lib.Item> list
        {
            get { return _list; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
#pragma warning restore CS1591, CS0612, CS3021
