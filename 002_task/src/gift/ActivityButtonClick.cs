/*
 * A protobuf-net message that pairs a subject with a reward id; both members are required, so each
 * is written on every serialization even when it holds its default.
 */
using System;

namespace gift
{
    [System.Serializable, ProtoBuf.ProtoContract(Name = @"ActivityButtonClick")]
    public class ActivityButtonClick : global::ProtoBuf.IExtensible
    {
        private gift.ActivitySubject _subject;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"subject", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public gift.ActivitySubject subject
        {
            get { return _subject; }
            set { _subject = value; }
        }
        private int _reward_id;
        /// <summary>
        /// Tag 2 is a plain varint: a reward_id of 0 still emits key byte 0x10 and value 0x00, and
        /// a negative id takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"reward_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int reward_id
        {
            get { return _reward_id; }
            set { _reward_id = value; }
        }
        private ProtoBuf.IExtension extensionObject;

        public ActivityButtonClick() {}

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}
