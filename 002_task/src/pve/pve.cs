  /*
   * Declares protobuf-net message contracts. These are plain data classes with no logic beyond get
   * and set; their attributes tell the serializer each property's tag number, wire name, encoding
   * and default. Outer classes are top-level messages. Nested classes appear only as element types
   * of an outer class's lists or as single sub-message fields, so data moves from a caller setting
   * properties and filling lists, through the serializer, to bytes and back. Every class
   * implements IExtensible with one lazily created extension object, so fields with tags a class
   * does not declare can survive a read-then-write round trip.
   */
  using lib;
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace pve
{
    /// <summary>
    /// Every field here is optional, with a default of zero or false, so a fresh instance
    /// serializes to no bytes until a field is set or stream gains an element. A field holding its
    /// DefaultValue is left out when written and reads back as that same value, so a reader cannot
    /// tell an explicit zero or false from an absent field.
    /// </summary>
    [Serializable, ProtoContract(Name=@"RequestReward")]
    public class RequestReward : IExtensible
    {
        private int _star;
        private int _hp_retio;
        private int _combo;
        /// <summary>
        /// Readonly and created up front, so stream never returns null. Because the property has no
        /// setter, the serializer can only fill this one list by adding to it, and callers must do
        /// the same with Add.
        /// </summary>
        private readonly System.Collections.Generic.List<AttackStream> _stream = new System.Collections.Generic.List<AttackStream>();
        private int _target_number;
        private bool _star1;
        private bool _star2;
        private bool _star3;
        /// <summary>
        /// Backing store for IExtensible. It stays null until GetExtensionObject is called with
        /// createIfMissing true, and then holds the raw data for any tags the class does not
        /// declare.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// Element type of the stream list. All five fields are IsRequired, so every element
        /// carries all five tagged values, even when a value is zero.
        /// </summary>
        [ProtoContract(Name=@"AttackStream")]
        [Serializable]
        public class AttackStream : IExtensible
        {

            private int _pet_id;
            private int _attacker_attack;
            private int _monster_id;
            private int _defenser_defense;
            private int _damage;
            private IExtension extensionObject;

            /// <summary>
            /// TwosComplement selects plain varint encoding. A small non-negative value such as 7
            /// takes one byte after the tag, while any negative int is sign-extended to 64 bits and
            /// takes ten bytes.
            /// </summary>
            [ProtoMember(1, IsRequired=true, Name=@"pet_id", DataFormat=DataFormat.TwosComplement)]
            public int pet_id
            {
                get { return this._pet_id; }
                set { this._pet_id = value; }
            }

            [ProtoMember(2, IsRequired=true, Name=@"attacker_attack", DataFormat=DataFormat.TwosComplement)]
            public int attacker_attack
            {
                get { return this._attacker_attack; }
                set { this._attacker_attack = value; }
            }

            [ProtoMember(3, IsRequired=true, Name=@"monster_id", DataFormat=DataFormat.TwosComplement)]
            public int monster_id
            {
                get { return this._monster_id; }
                set { this._monster_id = value; }
            }

            [ProtoMember(4, IsRequired=true, Name=@"defenser_defense", DataFormat=DataFormat.TwosComplement)]
            public int defenser_defense
            {
                get { return this._defenser_defense; }
                set { this._defenser_defense = value; }
            }

            [ProtoMember(5, IsRequired=true, Name=@"damage", DataFormat=DataFormat.TwosComplement)]
            public int damage
            {
                get { return this._damage; }
                set { this._damage = value; }
            }
            /// <summary>
            /// Delegates to protobuf-net's helper, which creates the holder in extensionObject only
            /// when createIfMissing is true. With false and nothing stored, it returns null,
            /// meaning there are no extra fields to write.
            /// </summary>
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// Tag 1 with DefaultValue 0 and IsRequired false: star = 0 writes nothing, and star = 3
        /// writes tag 1 followed by the single varint byte 3.
        /// </summary>
        [DefaultValue(default(int))]
        [ProtoMember(1, IsRequired=false, Name=@"star", DataFormat=DataFormat.TwosComplement)]
        public int star
        {
            get { return this._star; }
            set { this._star = value; }
        }

        /// <summary>
        /// hp_retio, combo and target_number below follow the same rule as star: each is omitted
        /// when 0, and a missing tag leaves the field at 0.
        /// </summary>
        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired=false, Name=@"hp_retio", DataFormat=DataFormat.TwosComplement)]
        public int hp_retio
        {
            get { return this._hp_retio; }
            set { this._hp_retio = value; }
        }

        [DefaultValue(default(int))]
        [ProtoMember(3, IsRequired=false, Name=@"combo", DataFormat=DataFormat.TwosComplement)]
        public int combo
        {
            get { return this._combo; }
            set { this._combo = value; }
        }

        /// <summary>
        /// Repeated field with tag 4. An empty list writes nothing, and each AttackStream is
        /// written as its own length-delimited entry under tag 4, so two elements give two tag-4
        /// records in list order.
        /// </summary>
        [ProtoMember(4, Name=@"stream", DataFormat = DataFormat.Default)]
        public List<AttackStream> stream
        {
            get { return this._stream; }
        }

        [DefaultValue(default(int))]
        [ProtoMember(5, IsRequired=false, Name=@"target_number", DataFormat=DataFormat.TwosComplement)]
        public int target_number
        {
            get { return this._target_number; }
            set { this._target_number = value; }
        }

        /// <summary>
        /// The three star flags use bool's default varint form, one byte of value 1 when true.
        /// Because their default is false, only true values reach the wire.
        /// </summary>
        [DefaultValue(default(bool))]
        [ProtoMember(6, IsRequired=false, Name=@"star1", DataFormat=DataFormat.Default)]
        public bool star1
        {
            get { return this._star1; }
            set { this._star1 = value; }
        }

        [DefaultValue(default(bool))]
        [ProtoMember(7, IsRequired=false, Name=@"star2", DataFormat=DataFormat.Default)]
        public bool star2
        {
            get { return this._star2; }
            set { this._star2 = value; }
        }

        [DefaultValue(default(bool))]
        [ProtoMember(8, IsRequired=false, Name=@"star3", DataFormat=DataFormat.Default)]
        public bool star3
        {
            get { return this._star3; }
            set { this._star3 = value; }
        }
    }

    /// <summary>
    /// Unlike RequestReward, this class mixes required and optional fields: star is always written,
    /// while extra, challenge, cost_time, map_id and drop_times are written only when they differ
    /// from their defaults.
    /// </summary>
    [Serializable, ProtoContract(Name=@"RequestRewardResponse")]
    public class RequestRewardResponse : IExtensible
    {
        /// <summary>
        /// Readonly list of Item, exposed without a setter. The serializer and callers add entries
        /// to it rather than replacing it, and an empty list emits nothing for tag 2.
        /// </summary>
        private readonly System.Collections.Generic.List<Item> _list = new System.Collections.Generic.List<Item>();
        private int _star;
        /// <summary>
        /// Single optional sub-message that defaults to null. When it is null, tag 3 is not
        /// written, so after a read extra can still be null and callers must check it.
        /// </summary>
        private Item _extra;
        private int _challenge;
        private int _cost_time;
        private int _map_id;
        /// <summary>
        /// Starts at 1 to match the DefaultValue(1) on drop_times. A sender holding 1 omits tag 7,
        /// and the reader keeps whatever its own initializer gives, so this initializer and the
        /// attribute must stay equal for the value to round-trip.
        /// </summary>
        private int _drop_times = (int)1;
        private IExtension extensionObject;

        /// <summary>
        /// IsRequired true, so star is written even when it is 0, unlike the optional star in
        /// RequestReward.
        /// </summary>
        [ProtoMember(1, IsRequired=true, Name=@"star", DataFormat=DataFormat.TwosComplement)]
        public int star
        {
            get { return this._star; }
            set { this._star = value; }
        }

        [ProtoMember(2, Name=@"list", DataFormat = DataFormat.Default)]
        public List<Item> list
        {
            get { return this._list; }
        }

        [DefaultValue(null)]
        [ProtoMember(3, IsRequired=false, Name=@"extra", DataFormat=DataFormat.Default)]
        public Item extra
        {
            get { return this._extra; }
            set { this._extra = value; }
        }

        [DefaultValue(default(int))]
        [ProtoMember(4, IsRequired=false, Name=@"challenge", DataFormat=DataFormat.TwosComplement)]
        public int challenge
        {
            get { return this._challenge; }
            set { this._challenge = value; }
        }

        [DefaultValue(default(int))]
        [ProtoMember(5, IsRequired=false, Name=@"cost_time", DataFormat=DataFormat.TwosComplement)]
        public int cost_time
        {
            get { return this._cost_time; }
            set { this._cost_time = value; }
        }

        [DefaultValue(default(int))]
        [ProtoMember(6, IsRequired=false, Name=@"map_id", DataFormat=DataFormat.TwosComplement)]
        public int map_id
        {
            get { return this._map_id; }
            set { this._map_id = value; }
        }

        /// <summary>
        /// Worked case: drop_times = 3 is written as tag 7 with varint 3, while drop_times = 1
        /// writes nothing and still decodes as 1 through the field initializer.
        /// </summary>
        [DefaultValue((int)1)]
        [ProtoMember(7, IsRequired=false, Name=@"drop_times", DataFormat=DataFormat.TwosComplement)]
        public int drop_times
        {
            get { return this._drop_times; }
            set { this._drop_times = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Declares no fields, so an instance encodes to zero bytes. Anything received for it is kept
    /// only in the extension object.
    /// </summary>
    [Serializable, ProtoContract(Name=@"SingleProcess")]
    public class SingleProcess : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Holds a repeated list of Group entries plus a required int. Each Group nests Stars records
    /// both as a list and as one optional field.
    /// </summary>
    [Serializable, ProtoContract(Name=@"SingleProcessResponse")]
    public class SingleProcessResponse : IExtensible
    {
        /// <summary>
        /// Readonly list behind the get-only list property, tag 1; an empty list writes nothing.
        /// </summary>
        private readonly System.Collections.Generic.List<Group> _list = new System.Collections.Generic.List<Group>();
        private int _sweep_free_times;
        private IExtension extensionObject;

        /// <summary>
        /// Record type used both as an element of Group.ordinary_map_list and as Group.elite_map.
        /// map_id, star and play_times are always written; limit_add_times, challenge and the three
        /// flags only when they are non-zero or true.
        /// </summary>
        [ProtoContract(Name=@"Stars")]
        [Serializable]
        public class Stars : IExtensible
        {

            private int _map_id;
            private int _star;
            private int _play_times;
            private int _limit_add_times;
            private int _challenge;
            private bool _star1;
            private bool _star2;
            private bool _star3;
            private IExtension extensionObject;

            [ProtoMember(1, IsRequired=true, Name=@"map_id", DataFormat=DataFormat.TwosComplement)]
            public int map_id
            {
                get { return this._map_id; }
                set { this._map_id = value; }
            }

            [ProtoMember(2, IsRequired=true, Name=@"star", DataFormat=DataFormat.TwosComplement)]
            public int star
            {
                get { return this._star; }
                set { this._star = value; }
            }

            [ProtoMember(3, IsRequired=true, Name=@"play_times", DataFormat=DataFormat.TwosComplement)]
            public int play_times
            {
                get { return this._play_times; }
                set { this._play_times = value; }
            }

            /// <summary>
            /// Optional, unlike the three required fields above it, so a 0 here does not appear on
            /// the wire and a missing tag 4 reads as 0.
            /// </summary>
            [DefaultValue(default(int))]
            [ProtoMember(4, IsRequired=false, Name=@"limit_add_times", DataFormat=DataFormat.TwosComplement)]
            public int limit_add_times
            {
                get { return this._limit_add_times; }
                set { this._limit_add_times = value; }
            }

            [DefaultValue(default(int))]
            [ProtoMember(5, IsRequired=false, Name=@"challenge", DataFormat=DataFormat.TwosComplement)]
            public int challenge
            {
                get { return this._challenge; }
                set { this._challenge = value; }
            }

            /// <summary>
            /// Same star1 to star3 layout as in RequestReward, tags 6 to 8: written only when true.
            /// </summary>
            [DefaultValue(default(bool))]
            [ProtoMember(6, IsRequired=false, Name=@"star1", DataFormat=DataFormat.Default)]
            public bool star1
            {
                get { return this._star1; }
                set { this._star1 = value; }
            }

            [DefaultValue(default(bool))]
            [ProtoMember(7, IsRequired=false, Name=@"star2", DataFormat=DataFormat.Default)]
            public bool star2
            {
                get { return this._star2; }
                set { this._star2 = value; }
            }

            [DefaultValue(default(bool))]
            [ProtoMember(8, IsRequired=false, Name=@"star3", DataFormat=DataFormat.Default)]
            public bool star3
            {
                get { return this._star3; }
                set { this._star3 = value; }
            }
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
        }

        /// <summary>
        /// Element of SingleProcessResponse.list. It combines a required id and drop_level, a
        /// repeated list of Stars, and one optional Stars sub-message.
        /// </summary>
        [ProtoContract(Name=@"Group")]
        [Serializable]
        public class Group : IExtensible
        {

            private int _id;
            /// <summary>
            /// Readonly list of Stars for tag 2. Each element is written as its own
            /// length-delimited Stars message, and none is written when the list is empty.
            /// </summary>
            private readonly System.Collections.Generic.List<Stars> _ordinary_map_list = new System.Collections.Generic.List<Stars>();
            private Stars _elite_map;
            private int _drop_level;
            private IExtension extensionObject;

            [ProtoMember(1, IsRequired=true, Name=@"id", DataFormat=DataFormat.TwosComplement)]
            public int id
            {
                get { return this._id; }
                set { this._id = value; }
            }

            [ProtoMember(2, Name=@"ordinary_map_list", DataFormat = DataFormat.Default)]
            public List<Stars> ordinary_map_list
            {
                get { return this._ordinary_map_list; }
            }

            /// <summary>
            /// Optional sub-message that defaults to null. Tag 3 is written only when it is set, so
            /// readers must allow for a Group with no elite_map.
            /// </summary>
            [DefaultValue(null)]
            [ProtoMember(3, IsRequired=false, Name=@"elite_map", DataFormat=DataFormat.Default)]
            public Stars elite_map
            {
                get { return this._elite_map; }
                set { this._elite_map = value; }
            }

            /// <summary>
            /// Required, so drop_level is written even when it is 0, whereas tag 3 just above is
            /// optional.
            /// </summary>
            [ProtoMember(4, IsRequired=true, Name=@"drop_level", DataFormat=DataFormat.TwosComplement)]
            public int drop_level
            {
                get { return this._drop_level; }
                set { this._drop_level = value; }
            }
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// Outer list and counter for SingleProcessResponse. They sit after the nested types in the
        /// file, but only their tags 1 and 2 decide wire layout.
        /// </summary>
        [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
        public List<Group> list
        {
            get { return this._list; }
        }

        /// <summary>
        /// Required: sweep_free_times = 0 is still written as tag 2 with value 0.
        /// </summary>
        [ProtoMember(2, IsRequired=true, Name=@"sweep_free_times", DataFormat=DataFormat.TwosComplement)]
        public int sweep_free_times
        {
            get { return this._sweep_free_times; }
            set { this._sweep_free_times = value; }
        }
    }

    /// <summary>
    /// Carries one required int, so even group_id = 0 produces tag 1 with value 0 on the wire.
    /// </summary>
    [Serializable, ProtoContract(Name=@"GroupClear")]
    public class GroupClear : IExtensible
    {
        private int _group_id;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=true, Name=@"group_id", DataFormat=DataFormat.TwosComplement)]
        public int group_id
        {
            get { return this._group_id; }
            set { this._group_id = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Another field-less message: a fresh instance encodes to zero bytes, and unknown fields land
    /// only in the extension object.
    /// </summary>
    [Serializable, ProtoContract(Name=@"StartWaiting")]
    public class StartWaiting : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Both fields are required, so every instance writes tag 1 and tag 2 whatever their values.
    /// </summary>
    [Serializable, ProtoContract(Name=@"CreateSweepInfo")]
    public class CreateSweepInfo : IExtensible
    {
        private int _map_id;
        private int _sweep_num;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=true, Name=@"map_id", DataFormat=DataFormat.TwosComplement)]
        public int map_id
        {
            get { return this._map_id; }
            set { this._map_id = value; }
        }

        [ProtoMember(2, IsRequired=true, Name=@"sweep_num", DataFormat=DataFormat.TwosComplement)]
        public int sweep_num
        {
            get { return this._sweep_num; }
            set { this._sweep_num = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Holds a list of DropList entries and two required ints. A protobuf repeated field cannot
    /// directly contain another repeated field, so each inner Item list is wrapped in its own
    /// DropList message.
    /// </summary>
    [Serializable, ProtoContract(Name=@"CreateSweepInfoResponse")]
    public class CreateSweepInfoResponse : IExtensible
    {
        private readonly System.Collections.Generic.List<DropList> _list = new System.Collections.Generic.List<DropList>();
        private int _stamina;
        private int _cost_number;
        private IExtension extensionObject;

        [ProtoContract(Name=@"DropList")]
        [Serializable]
        public class DropList : IExtensible
        {

            /// <summary>
            /// Readonly list of Item, the only content of DropList. A DropList with no items
            /// encodes to an empty length-delimited record under the outer tag 1.
            /// </summary>
            private readonly System.Collections.Generic.List<Item> _item = new System.Collections.Generic.List<Item>();
            private IExtension extensionObject;

            [ProtoMember(1, Name=@"item", DataFormat = DataFormat.Default)]
            public List<Item> item
            {
                get { return this._item; }
            }
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
        public List<DropList> list
        {
            get { return this._list; }
        }

        /// <summary>
        /// stamina and cost_number are both required and always written, tags 2 and 3.
        /// </summary>
        [ProtoMember(2, IsRequired=true, Name=@"stamina", DataFormat=DataFormat.TwosComplement)]
        public int stamina
        {
            get { return this._stamina; }
            set { this._stamina = value; }
        }

        [ProtoMember(3, IsRequired=true, Name=@"cost_number", DataFormat=DataFormat.TwosComplement)]
        public int cost_number
        {
            get { return this._cost_number; }
            set { this._cost_number = value; }
        }
    }

    /// <summary>
    /// Single optional enum field. TwosComplement writes the enum's underlying integer as a varint.
    /// </summary>
    [Serializable, ProtoContract(Name=@"GetSamsara")]
    public class GetSamsara : IExtensible
    {
        private gift.ActivityType _type;
        private IExtension extensionObject;

        /// <summary>
        /// A type equal to gift.ActivityType.Default is omitted when written, and any other member
        /// is sent as its number under tag 1.
        /// </summary>
        [DefaultValue(gift.ActivityType.Default)]
        [ProtoMember(1, IsRequired=false, Name=@"type", DataFormat=DataFormat.TwosComplement)]
        public gift.ActivityType type
        {
            get { return this._type; }
            set { this._type = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// now_floor and max_floor are required and always written. The five later fields are optional
    /// and omitted while they are 0.
    /// </summary>
    [Serializable, ProtoContract(Name=@"GetSamsaraResponse")]
    public class GetSamsaraResponse : IExtensible
    {
        private int _now_floor;
        private int _max_floor;
        private int _challenge_times;
        private int _hp_percent;
        private int _stamina;
        private int _time;
        private int _interval_time;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=true, Name=@"now_floor", DataFormat=DataFormat.TwosComplement)]
        public int now_floor
        {
            get { return this._now_floor; }
            set { this._now_floor = value; }
        }

        [ProtoMember(2, IsRequired=true, Name=@"max_floor", DataFormat=DataFormat.TwosComplement)]
        public int max_floor
        {
            get { return this._max_floor; }
            set { this._max_floor = value; }
        }

        /// <summary>
        /// challenge_times, hp_percent, stamina, time and interval_time, tags 3 to 7, share one
        /// rule: a zero value is not sent and an absent tag reads back as 0.
        /// </summary>
        [DefaultValue(default(int))]
        [ProtoMember(3, IsRequired=false, Name=@"challenge_times", DataFormat=DataFormat.TwosComplement)]
        public int challenge_times
        {
            get { return this._challenge_times; }
            set { this._challenge_times = value; }
        }

        [DefaultValue(default(int))]
        [ProtoMember(4, IsRequired=false, Name=@"hp_percent", DataFormat=DataFormat.TwosComplement)]
        public int hp_percent
        {
            get { return this._hp_percent; }
            set { this._hp_percent = value; }
        }

        [DefaultValue(default(int))]
        [ProtoMember(5, IsRequired=false, Name=@"stamina", DataFormat=DataFormat.TwosComplement)]
        public int stamina
        {
            get { return this._stamina; }
            set { this._stamina = value; }
        }

        [DefaultValue(default(int))]
        [ProtoMember(6, IsRequired=false, Name=@"time", DataFormat=DataFormat.TwosComplement)]
        public int time
        {
            get { return this._time; }
            set { this._time = value; }
        }

        [DefaultValue(default(int))]
        [ProtoMember(7, IsRequired=false, Name=@"interval_time", DataFormat=DataFormat.TwosComplement)]
        public int interval_time
        {
            get { return this._interval_time; }
            set { this._interval_time = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Field-less message that serializes to zero bytes apart from any extension data it carries.
    /// </summary>
    [Serializable, ProtoContract(Name=@"SamsaraAutoFight")]
    public class SamsaraAutoFight : IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Holds a required now_floor and a repeated list of SamsaraReward, each pairing a required
    /// floor with its own Item list.
    /// </summary>
    [Serializable, ProtoContract(Name=@"SamsaraAutoFightResponse")]
    public class SamsaraAutoFightResponse : IExtensible
    {
        /// <summary>
        /// Declared before now_floor but carries tag 2, while now_floor has tag 1; field order in
        /// the class does not set wire tags.
        /// </summary>
        private readonly System.Collections.Generic.List<SamsaraReward> _reward_list = new System.Collections.Generic.List<SamsaraReward>();
        private int _now_floor;
        private IExtension extensionObject;

        [ProtoContract(Name=@"SamsaraReward")]
        [Serializable]
        public class SamsaraReward : IExtensible
        {

            /// <summary>
            /// Uses the fully qualified lib.Item; with the using lib directive, Item elsewhere in
            /// this file refers to the same name.
            /// </summary>
            private readonly System.Collections.Generic.List<lib.Item> _list = new System.Collections.Generic.List<lib.Item>();
            private int _floor;
            private IExtension extensionObject;

            /// <summary>
            /// Required, so each SamsaraReward writes its floor even when that value is 0.
            /// </summary>
            [ProtoMember(1, IsRequired=true, Name=@"floor", DataFormat=DataFormat.TwosComplement)]
            public int floor
            {
                get { return this._floor; }
                set { this._floor = value; }
            }

            [ProtoMember(2, Name=@"list", DataFormat = DataFormat.Default)]
            public List<lib.Item> list
            {
                get { return this._list; }
            }
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        [ProtoMember(1, IsRequired=true, Name=@"now_floor", DataFormat=DataFormat.TwosComplement)]
        public int now_floor
        {
            get { return this._now_floor; }
            set { this._now_floor = value; }
        }

        [ProtoMember(2, Name=@"reward_list", DataFormat = DataFormat.Default)]
        public List<SamsaraReward> reward_list
        {
            get { return this._reward_list; }
        }
    }

    /// <summary>
    /// All three fields are optional, so a fresh instance writes nothing until one differs from its
    /// default.
    /// </summary>
    [Serializable, ProtoContract(Name=@"SamsaraFight")]
    public class SamsaraFight : IExtensible
    {
        private long _room_id;
        private gift.ActivityType _type;
        private int _floor;
        private IExtension extensionObject;

        /// <summary>
        /// 64-bit varint: room_id = 300 takes two bytes after the tag, and a negative value takes
        /// ten. A value of 0 is omitted.
        /// </summary>
        [DefaultValue(default(long))]
        [ProtoMember(1, IsRequired=false, Name=@"room_id", DataFormat=DataFormat.TwosComplement)]
        public long room_id
        {
            get { return this._room_id; }
            set { this._room_id = value; }
        }

        /// <summary>
        /// Omitted when equal to gift.ActivityType.Default, the same rule as GetSamsara.type.
        /// </summary>
        [DefaultValue(gift.ActivityType.Default)]
        [ProtoMember(2, IsRequired=false, Name=@"type", DataFormat=DataFormat.TwosComplement)]
        public gift.ActivityType type
        {
            get { return this._type; }
            set { this._type = value; }
        }

        [DefaultValue(default(int))]
        [ProtoMember(3, IsRequired=false, Name=@"floor", DataFormat=DataFormat.TwosComplement)]
        public int floor
        {
            get { return this._floor; }
            set { this._floor = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// reward_floor is required and always written; now_floor is optional and omitted when 0.
    /// </summary>
    [Serializable, ProtoContract(Name=@"SamsaraFightResponse")]
    public class SamsaraFightResponse : IExtensible
    {
        private int _reward_floor;
        private int _now_floor;
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired=true, Name=@"reward_floor", DataFormat=DataFormat.TwosComplement)]
        public int reward_floor
        {
            get { return this._reward_floor; }
            set { this._reward_floor = value; }
        }

        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired=false, Name=@"now_floor", DataFormat=DataFormat.TwosComplement)]
        public int now_floor
        {
            get { return this._now_floor; }
            set { this._now_floor = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Pairs a repeated list of MonsterInfo with a required now_floor, so even an empty list still
    /// sends now_floor.
    /// </summary>
    [Serializable, ProtoContract(Name=@"SamsaraMonsterRefresh")]
    public class SamsaraMonsterRefresh : IExtensible
    {
        private readonly System.Collections.Generic.List<MonsterInfo> _list = new System.Collections.Generic.List<MonsterInfo>();
        private int _now_floor;
        private IExtension extensionObject;

        /// <summary>
        /// All six fields are required, so each element writes every field. position and rotation
        /// are written as nested messages of the lib types.
        /// </summary>
        [ProtoContract(Name=@"MonsterInfo")]
        [Serializable]
        public class MonsterInfo : IExtensible
        {

            /// <summary>
            /// 64-bit id written as a varint, which takes ten bytes when negative.
            /// </summary>
            private long _id;
            private int _monster_id;
            private lib.Position _position;
            private lib.Rotation _rotation;
            private int _group;
            private int _hp_max;
            private IExtension extensionObject;

            [ProtoMember(1, IsRequired=true, Name=@"id", DataFormat=DataFormat.TwosComplement)]
            public long id
            {
                get { return this._id; }
                set { this._id = value; }
            }

            [ProtoMember(2, IsRequired=true, Name=@"monster_id", DataFormat=DataFormat.TwosComplement)]
            public int monster_id
            {
                get { return this._monster_id; }
                set { this._monster_id = value; }
            }

            /// <summary>
            /// position and rotation are reference-typed sub-messages with setters, so callers must
            /// assign instances before writing a MonsterInfo.
            /// </summary>
            [ProtoMember(3, IsRequired=true, Name=@"position", DataFormat=DataFormat.Default)]
            public lib.Position position
            {
                get { return this._position; }
                set { this._position = value; }
            }

            [ProtoMember(4, IsRequired=true, Name=@"rotation", DataFormat=DataFormat.Default)]
            public lib.Rotation rotation
            {
                get { return this._rotation; }
                set { this._rotation = value; }
            }

            [ProtoMember(5, IsRequired=true, Name=@"group", DataFormat=DataFormat.TwosComplement)]
            public int group
            {
                get { return this._group; }
                set { this._group = value; }
            }

            [ProtoMember(6, IsRequired=true, Name=@"hp_max", DataFormat=DataFormat.TwosComplement)]
            public int hp_max
            {
                get { return this._hp_max; }
                set { this._hp_max = value; }
            }
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing); }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// Readonly list for tag 1, filled by adding MonsterInfo elements; an empty list writes
        /// nothing.
        /// </summary>
        [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
        public List<MonsterInfo> list
        {
            get { return this._list; }
        }

        [ProtoMember(2, IsRequired=true, Name=@"now_floor", DataFormat=DataFormat.TwosComplement)]
        public int now_floor
        {
            get { return this._now_floor; }
            set { this._now_floor = value; }
        }
    }
}
