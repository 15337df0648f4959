/*
 * Defines a protobuf-net message with an optional flag that defaults to true and an optional
 * timestamp that defaults to 0.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace raid
{
    [Serializable, ProtoContract(Name=@"SkillReleaseHold")]
    public class SkillReleaseHold : IExtensible
    {
        /// <summary>
        /// The initializer and the DefaultValue must both stay true. A true value is omitted on
        /// write and an absent field reads back as true, so only false is ever sent.
        /// </summary>
        private bool _need_response = true;
        private long _timestamp = default(long);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name=@"need_response", DataFormat = DataFormat.Default)]
        [DefaultValue(true)]
        public bool need_response
        {
            get { return _need_response; }
            set { _need_response = value; }
        }
        [ProtoMember(2, IsRequired = false, Name=@"timestamp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
