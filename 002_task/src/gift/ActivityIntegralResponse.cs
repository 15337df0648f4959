/*
 * A protobuf-net reply holding a start and end time, an integral total, a fragment count and a
 * repeated list of IntegralInfo rows, each giving a rank, role id, role name and integral. The
 * scalar members are optional with default 0, so zeros are left off the wire and read back as 0
 * when absent. The list is read-only and the serializer fills it during deserialization.
 */
using System;
using System.Collections.Generic;

namespace gift
{
    [System.Serializable, ProtoBuf.ProtoContract(Name = @"ActivityIntegralResponse")]
    public class ActivityIntegralResponse : global::ProtoBuf.IExtensible
    {
        private int _start_time;
        /// <summary>
        /// Optional with DefaultValue 0: a value of 0 is omitted, and because the field starts at
        /// 0, a missing tag reads back the same.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"start_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int start_time
        {
            get { return _start_time; }
            set { _start_time = value; }
        }
        private int _end_time;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int end_time
        {
            get { return _end_time; }
            set { _end_time = value; }
        }
        private int _integral;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"integral", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int integral
        {
            get { return _integral; }
            set { _integral = value; }
        }
        /// <summary>
        /// The list is created once and never replaced; protobuf-net adds decoded rows to it, so
        /// merging into an instance that already has rows appends to them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<gift.ActivityIntegralResponse.IntegralInfo> _infos = new global::System.Collections.Generic.List<gift.ActivityIntegralResponse.IntegralInfo>();
        /// <summary>
        /// Each row goes out as its own tag-5 length-delimited record with key byte 0x2A, since the
        /// member is not packed; an empty list writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, Name = @"infos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<gift.ActivityIntegralResponse.IntegralInfo> infos
        {
            get { return _infos; }
        }
        private int _fragment;
        /// <summary>
        /// Tag 4 is declared after tag 5; the tag numbers, not the order of declaration, identify
        /// the fields on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"fragment", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int fragment
        {
            get { return _fragment; }
            set { _fragment = value; }
        }
        private ProtoBuf.IExtension extensionObject;

        public ActivityIntegralResponse() {}

        /// <summary>
        /// One ranking row; all four members are required, so each row always carries rank,
        /// role_id, role_name and integral.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"IntegralInfo")]
        public class IntegralInfo : global::ProtoBuf.IExtensible
        {
            private int _rank;
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int rank
            {
                get { return _rank; }
                set { _rank = value; }
            }
            private long _role_id;
            /// <summary>
            /// role_id is a 64-bit varint: a value such as 300 takes two bytes, while any negative
            /// id takes ten.
            /// </summary>
            [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public long role_id
            {
                get { return _role_id; }
                set { _role_id = value; }
            }
            private string _role_name;
            /// <summary>
            /// Strings are written as length-prefixed UTF-8, so the byte count can exceed the
            /// character count.
            /// </summary>
            [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"role_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string role_name
            {
                get { return _role_name; }
                set { _role_name = value; }
            }
            private int _integral;
            [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"integral", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int integral
            {
                get { return _integral; }
                set { _integral = value; }
            }
            private ProtoBuf.IExtension extensionObject;

            public IntegralInfo() {}

            ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              => ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}
