/*
 * Defines a protobuf-net message carrying a single required long, always written as a varint even
 * when it is 0. Unknown incoming fields are kept in the extension object.
 */
using System;
using ProtoBuf;
namespace raid
{
    [Serializable, ProtoContract(Name=@"SkillReleaseHoldResponse")]
    public class SkillReleaseHoldResponse : IExtensible
    {
        private long _role_id;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = DataFormat.TwosComplement)]
        public long role_id
        {
            get { return _role_id; }
            set { _role_id = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
