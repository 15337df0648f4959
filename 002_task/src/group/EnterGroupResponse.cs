/*
 * Protobuf-net message of five required fields (1, 2, 3, 5 and 6) and fifteen optional ones (7 to
 * 21). Required members are written every time. Each optional member is omitted when it equals its
 * DefaultValue, so a reader then sees the backing field's initial value. Number 4 is not declared,
 * so a field 4 arriving on the wire is held in the extension object rather than mapped to a
 * property. Integers are plain varints and strings are length-delimited UTF-8.
 */
using System;
using ProtoBuf;

namespace group
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EnterGroupResponse")]
    public partial class EnterGroupResponse : global::ProtoBuf.IExtensible
    {
		
		public EnterGroupResponse() {}
		
		/// <summary>
		/// Written every time under key byte 0x08; a 64-bit id beyond the int range is still one
		/// varint of up to ten bytes.
		/// </summary>
		private long _group_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"group_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long group_id
        {
            get { return _group_id; }
            set { _group_id = value; }
        }

        /// <summary>
        /// Has no initializer, so it stays null until assigned or read from the wire, unlike the
        /// optional strings below, which start empty.
        /// </summary>
        private string _name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private int _level;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        /// <summary>
        /// Numbered 5 directly after level's 3, leaving number 4 unused by this type.
        /// </summary>
        private int _member_number;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"member_number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int member_number
        {
            get { return _member_number; }
            set { _member_number = value; }
        }

        private int _member_max;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"member_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int member_max
        {
            get { return _member_max; }
            set { _member_max = value; }
        }

        /// <summary>
        /// Optional from here on: zero is not written, so a reader cannot tell an explicit 0 from
        /// an absent field.
        /// </summary>
        private int _icon;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int icon
        {
            get { return _icon; }
            set { _icon = value; }
        }

        /// <summary>
        /// Field 8 uses key 0x40; a money value of 0 is omitted and costs no bytes.
        /// </summary>
        private long _money = default(long);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long money
        {
            get { return _money; }
            set { _money = value; }
        }

        private long _master_id = default(long);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"master_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long master_id
        {
            get { return _master_id; }
            set { _master_id = value; }
        }

        /// <summary>
        /// Initialized to string.Empty to match DefaultValue(""), so an omitted field reads as
        /// empty rather than null, and an empty value is itself not written.
        /// </summary>
        private string _master_name = string.Empty;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"master_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string master_name
        {
            get { return _master_name; }
            set { _master_name = value; }
        }

        /// <summary>
        /// Same empty-string start and omission rule as master_name.
        /// </summary>
        private string _declaration = string.Empty;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"declaration", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string declaration
        {
            get { return _declaration; }
            set { _declaration = value; }
        }

        private string _notice = string.Empty;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string notice
        {
            get { return _notice; }
            set { _notice = value; }
        }

        private long _contribute = default(long);
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"contribute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long contribute
        {
            get { return _contribute; }
            set { _contribute = value; }
        }

        private long _history_contribute = default(long);
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"history_contribute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long history_contribute
        {
            get { return _history_contribute; }
            set { _history_contribute = value; }
        }

        /// <summary>
        /// Has no initializer, so a new instance holds the GroupPosition member with value 0, while
        /// the serializer skips the field only when it equals OUTER.
        /// </summary>
        private GroupPosition _position;
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(GroupPosition.OUTER)]
        public GroupPosition position
        {
            get { return _position; }
            set { _position = value; }
        }
    
        private int _contribute_number;
        /// <summary>
        /// Numbers 16 and up need a two-byte key: field 16 as a varint is 0x80 0x01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"contribute_number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int contribute_number
        {
            get { return _contribute_number; }
            set { _contribute_number = value; }
        }

        private int _contribute_max_number;
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"contribute_max_number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int contribute_max_number
        {
            get { return _contribute_max_number; }
            set { _contribute_max_number = value; }
        }

        private int _builds_cost;
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"builds_cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int builds_cost
        {
            get { return _builds_cost; }
            set { _builds_cost = value; }
        }

        private int _contribute_max;
        [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"contribute_max", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int contribute_max
        {
            get { return _contribute_max; }
            set { _contribute_max = value; }
        }

        /// <summary>
        /// Optional int like the counters above, omitted at zero; this type fixes no unit for it.
        /// </summary>
        private int _dissolute_time;
        [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"dissolute_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int dissolute_time
        {
            get { return _dissolute_time; }
            set { _dissolute_time = value; }
        }

        /// <summary>
        /// Field 21's key is 168, written as the varint bytes 0xA8 0x01 before the value.
        /// </summary>
        private long _assets;
        [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"assets", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long assets
        {
            get { return _assets; }
            set { _assets = value; }
        }
        /// <summary>
        /// Holds fields this type does not declare. Extensible.GetExtensionObject creates it lazily
        /// when createIfMissing is true, so unknown data survives a read-then-write cycle.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
