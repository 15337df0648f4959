/*
 * Requests a battle report with one required flag, self, under tag 1. The flag is written as a
 * varint 0 or 1 even when false.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace guild
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleReport")]
    public partial class BattleReport : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required, so false still appears on the wire as an explicit 0.
        /// </summary>
        private bool _self;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"self", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool self
        {
            get { return _self; }
            set { _self = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}
#pragma warning restore CS1591, CS0612, CS3021
