/*
 * Defines a protobuf-net message carrying one required long id, written as a varint even when it
 * is 0. Fields this class does not declare are kept in the extension object.
 */
using System;
using ProtoBuf;
namespace raid
{
    [Serializable, ProtoContract(Name=@"PropsItem")]
    public class PropsItem : IExtensible
    {
        private long _id;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
