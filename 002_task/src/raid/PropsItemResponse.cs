/*
 * Defines a protobuf-net message carrying one required long id, which is always written as a
 * varint, including 0. Fields this class does not declare are retained in the extension object.
 */
using System;
using ProtoBuf;
namespace raid
{
    [Serializable, ProtoContract(Name=@"PropsItemResponse")]
    public class PropsItemResponse : IExtensible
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
