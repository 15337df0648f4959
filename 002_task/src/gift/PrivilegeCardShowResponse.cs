/*
 * A protobuf-net reply with a repeated list of PrivilegeInfo entries and an optional int time.
 * Each PrivilegeInfo has a required id and time and an optional receive flag. The message owns the
 * outer list, and the serializer fills it during deserialization.
 */
using System;
using System.Collections.Generic;

namespace gift
{
    [System.Serializable, ProtoBuf.ProtoContract(Name = @"PrivilegeCardShowResponse")]
    public class PrivilegeCardShowResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Created once and exposed without a setter, so callers add entries rather than replace
        /// the list; each entry is written as its own tag-1 record.
        /// </summary>
        private readonly global::System.Collections.Generic.List<gift.PrivilegeCardShowResponse.PrivilegeInfo> _list = new global::System.Collections.Generic.List<gift.PrivilegeCardShowResponse.PrivilegeInfo>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<gift.PrivilegeCardShowResponse.PrivilegeInfo> list
        {
            get { return _list; }
        }
  
        /// <summary>
        /// The explicit default(int) matches DefaultValue(default(int)), so a time of 0 is omitted
        /// and an absent tag 2 reads as 0.
        /// </summary>
        private int _time = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int time
        {
            get { return _time; }
            set { _time = value; }
        }
        private ProtoBuf.IExtension extensionObject;

        public PrivilegeCardShowResponse() {}

        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PrivilegeInfo")]
        public class PrivilegeInfo : global::ProtoBuf.IExtensible
        {
            private int _id;
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int id
            {
                get { return _id; }
                set { _id = value; }
            }
            private int _time;
            /// <summary>
            /// This time is required per entry, unlike the outer optional time, so every entry
            /// carries it even when 0.
            /// </summary>
            [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int time
            {
                get { return _time; }
                set { _time = value; }
            }
            private bool _receive;
            /// <summary>
            /// receive is sent only when true; a missing tag 3 reads back as false.
            /// </summary>
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"receive", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(default(bool))]
            public bool receive
            {
                get { return _receive; }
                set { _receive = value; }
            }
            private ProtoBuf.IExtension extensionObject;

            public PrivilegeInfo() {}

            ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              => ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}
