/*
 * Battle enter request with no declared fields. On its own it serializes to zero bytes, and it
 * carries data only if extension fields were kept from an earlier read.
 */
#pragma warning disable CS1591, CS0612, CS3021
namespace guild
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleEnter")]
    public partial class BattleEnter : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
#pragma warning restore CS1591, CS0612, CS3021
