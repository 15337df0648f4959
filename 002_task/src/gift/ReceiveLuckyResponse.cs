/*
 * A protobuf-net reply with an optional type, a repeated list of lib.Item entries and an optional
 * 64-bit time.
 */
using System;
using System.Collections.Generic;

namespace gift
{
    [System.Serializable, ProtoBuf.ProtoContract(Name = @"ReceiveLuckyResponse")]
    public class ReceiveLuckyResponse : global::ProtoBuf.IExtensible
    {
        private int _type = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// The item list is created with the message and has no setter; the serializer appends each
        /// decoded tag-2 entry, and an empty list emits nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<lib.Item> _list = new global::System.Collections.Generic.List<lib.Item>();
        [global::ProtoBuf.ProtoMember(2, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<lib.Item> list
        {
            get { return _list; }
        }

        private long _time;
        /// <summary>
        /// time is a 64-bit varint omitted when 0; an absent tag 3 leaves it at 0, the same as an
        /// explicit zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long time
        {
            get { return _time; }
            set { _time = value; }
        }
        private ProtoBuf.IExtension extensionObject;

        public ReceiveLuckyResponse() {}

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}
