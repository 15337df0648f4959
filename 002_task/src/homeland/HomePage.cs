/*
 * Requests a homeland page for one role, sent as a required 64-bit varint role id under tag 1. The
 * id is written even when it is 0, and unknown fields are kept for a round trip.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace homeland
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HomePage")]
    public partial class HomePage : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required long, so an id of 0 is still written explicitly instead of being left out.
        /// </summary>
        private long _role_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
#pragma warning restore CS1591, CS0612, CS3021
