/*
 * Summons a guild battle with a required name under tag 1 and a required 64-bit map id under tag
 * 2. Both fields are written on every serialize, and unknown fields are kept for a round trip.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace guild
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleSummon")]
    public partial class BattleSummon : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Tag 1, a string sent length-prefixed in UTF-8.
        /// </summary>
        private string _name;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// A 64-bit map id, where the response messages carry map_id as a 32-bit int.
        /// </summary>
        private long _map_id;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"map_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long map_id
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
