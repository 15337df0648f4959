/*
 * A protobuf-net reply carrying a type, a free-state flag, a number, a time, a luckys string, a
 * repeated list of FreeInfo type/value pairs, and pet and equip activity flags. Every scalar is
 * optional and omitted when it equals its default of 0, false or the empty string, while the
 * FreeInfo members are required. The frees list is read-only and the serializer fills it.
 */
using System;
using System.Collections.Generic;

namespace gift
{
    [System.Serializable, ProtoBuf.ProtoContract(Name = @"FindLuckyResponse")]
    public class FindLuckyResponse : global::ProtoBuf.IExtensible
    {
        private int _type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private bool _free_state;
        /// <summary>
        /// Bools use the default varint format, one byte of 0 or 1; false is never written because
        /// it matches DefaultValue(false).
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"free_state", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool free_state
        {
            get { return _free_state; }
            set { _free_state = value; }
        }
        private int _number;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int number
        {
            get { return _number; }
            set { _number = value; }
        }
        private long _time;
        /// <summary>
        /// time is a 64-bit varint with default 0, so a zero time is dropped from the output.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long time
        {
            get { return _time; }
            set { _time = value; }
        }
        /// <summary>
        /// Starting at the empty string, which matches DefaultValue(""), means an absent tag 5
        /// leaves luckys as "" rather than null, and an empty luckys is not sent.
        /// </summary>
        private string _luckys = "";
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"luckys", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string luckys
        {
            get { return _luckys; }
            set { _luckys = value; }
        }
        /// <summary>
        /// The message owns this list and never reassigns it; decoded FreeInfo entries are added to
        /// it, and an empty list sends no tag 6 at all.
        /// </summary>
        private readonly global::System.Collections.Generic.List<gift.FindLuckyResponse.FreeInfo> _frees = new global::System.Collections.Generic.List<gift.FindLuckyResponse.FreeInfo>();
        [global::ProtoBuf.ProtoMember(6, Name = @"frees", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<gift.FindLuckyResponse.FreeInfo> frees
        {
            get { return _frees; }
        }

        private bool _pet_activity;
        /// <summary>
        /// Tags 7 and 8 follow the frees list in both declaration and tag order; each flag is sent
        /// only when true.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"pet_activity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool pet_activity
        {
            get { return _pet_activity; }
            set { _pet_activity = value; }
        }
        private bool _equip_activity;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"equip_activity", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool equip_activity
        {
            get { return _equip_activity; }
            set { _equip_activity = value; }
        }
        private ProtoBuf.IExtension extensionObject;

        public FindLuckyResponse() {}

        /// <summary>
        /// A type/value pair whose members are both required, so each entry always encodes two
        /// varints; for example, type 1 and value 5 give bytes 08 01 10 05 inside the
        /// length-delimited record.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FreeInfo")]
        public class FreeInfo : global::ProtoBuf.IExtensible
        {
            private int _type;
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int type
            {
                get { return _type; }
                set { _type = value; }
            }
            private int _value;
            [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int value
            {
                get { return _value; }
                set { _value = value; }
            }
            private ProtoBuf.IExtension extensionObject;

            public FreeInfo() {}

            ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              => ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}
