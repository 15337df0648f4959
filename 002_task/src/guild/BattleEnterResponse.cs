/*
 * Answers a battle enter with a required 32-bit map id under tag 1. It uses the same shape and tag
 * as BattleAccpetResponse, so the bytes of one parse as the other.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace guild
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleEnterResponse")]
    public partial class BattleEnterResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required, so it is written even when 0. Negative ids still encode as a ten-byte varint
        /// under TwosComplement.
        /// </summary>
        private int _map_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"map_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int map_id
        {
            get { return _map_id; }
            set { _map_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}
#pragma warning restore CS1591, CS0612, CS3021
