/*
 * Carries one map id for a guild battle accept, serialized by protobuf-net under the contract name
 * BattleAccept. Warnings for missing XML docs and obsolete members are switched off only up to the
 * matching restore at the file's end.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace guild
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleAccept")]
    public partial class BattleAccept : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Optional field 1 with default 0, as a 64-bit varint. protobuf-net leaves it off the wire
        /// when it is 0, and a message without it reads back as 0.
        /// </summary>
        private long _map_id = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"map_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long map_id
        {
            get { return _map_id; }
            set { _map_id = value; }
        }
        /// <summary>
        /// Holds fields read under tags this class does not declare, so they are written back out
        /// rather than dropped. It is created only when the GetExtensionObject call asks for it.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
#pragma warning restore CS1591, CS0612, CS3021
