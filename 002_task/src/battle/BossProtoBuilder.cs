/*
 * Declares the protobuf-net message contracts for boss fights and battle rooms. They cover boss
 * damage rankings and an end-of-fight summary, paged ranking queries, requests and replies to
 * create, invite into, join, list, kick from and exist a room, and a world-boss resource request.
 * None of the classes holds logic: each is a set of backing fields behind properties whose
 * ProtoMember tag numbers fix the wire layout, and the protobuf-net serializer reads those
 * attributes to encode and decode them. Messages nest: BossRanking is reused inside BossEndRanking
 * and BossPageResponse, RoleInfo inside RoomInviteResponse, BattleRoomReponse and the nested
 * RoomInfo, and Item lists carry rewards. Every class implements IExtensible, so fields with tags
 * it does not declare are kept in its extension store instead of being discarded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using lib;
using ProtoBuf;
using UnityEngine;
using gift;

namespace battle
{
    /// <summary>
    /// One player's row in a boss damage table. Tags 2 to 4 are required and written even when they
    /// hold zero or null. rank and battle_point carry DefaultValue 0, so a zero is left off the
    /// wire, and a decoder that finds no tag keeps the zero the field got at construction. Worked
    /// example: rank 0 costs no bytes, while rank 3 costs two, a key byte 0x08 and a varint byte
    /// 0x03.
    /// </summary>
    [Serializable, ProtoContract(Name = "BossRanking")]
    public class BossRanking:IExtensible
    {
        private int _rank;

        private long _role_id;

        private string _nick_name;

        private long _hurt;

        private long _battle_point;

        /// <summary>
        /// Holds fields read from the wire whose tags this class does not declare. It stays null
        /// until GetExtensionObject is called with createIfMissing set to true.
        /// </summary>
        private IExtension extensionObject;

        public BossRanking()
        {
        }

        /// <summary>
        /// Passes the backing field by reference so the protobuf-net helper can create the store
        /// lazily when createIfMissing is true. When it is false, the helper returns whatever is
        /// there, possibly null. Each class below repeats this same pattern with its own private
        /// field.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// TwosComplement selects plain varint encoding. Ranks from 1 to 127 take one byte, and a
        /// negative value would take ten.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "rank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(0)]
        public int rank
        {
            get
            {
                return this._rank;
            }
            set
            {
                this._rank = value;
            }
        }

        /// <summary>
        /// Because IsRequired is true, the serializer writes this tag even when the id is 0.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "role_id", DataFormat = DataFormat.TwosComplement)]
        public long role_id
        {
            get
            {
                return this._role_id;
            }
            set
            {
                this._role_id = value;
            }
        }

        /// <summary>
        /// Encoded as a length-prefixed UTF-8 string under tag 3.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = "nick_name", DataFormat = DataFormat.Default)]
        public string nick_name
        {
            get
            {
                return this._nick_name;
            }
            set
            {
                this._nick_name = value;
            }
        }

        /// <summary>
        /// Damage is kept in 64 bits and sent as a varint, so small totals stay short. Worked
        /// example: 300 needs nine bits and therefore two varint bytes.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = "hurt", DataFormat = DataFormat.TwosComplement)]
        public long hurt
        {
            get
            {
                return this._hurt;
            }
            set
            {
                this._hurt = value;
            }
        }

        /// <summary>
        /// The default is written as 0L to match the long property type. A value of 0 is omitted
        /// when encoding.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = "battle_point", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
        public long battle_point
        {
            get
            {
                return this._battle_point;
            }
            set
            {
                this._battle_point = value;
            }
        }
    }

    /// <summary>
    /// Summary sent when a boss fight ends. ranks, items and kills are repeated fields backed by
    /// readonly lists created with the object. Since these properties have no setters, the decoder
    /// adds each decoded element to the existing list, in the order the elements appear on the
    /// wire. An empty list writes nothing and reads back empty.
    /// </summary>
    [Serializable, ProtoContract(Name = "BossEndRanking")]
    public class BossEndRanking : IExtensible
    {
        private readonly List<BossRanking> _ranks = new List<BossRanking>();

        private bool _win;

        /// <summary>
        /// The receiving player's own row. A null value writes nothing, and a message without tag 2
        /// leaves it null.
        /// </summary>
        private BossRanking _self;

        /// <summary>
        /// Reward entries for this summary, separate from the per-kill lists in LastKill.
        /// </summary>
        private readonly List<Item> _items = new List<Item>();

        private readonly List<LastKill> _kills = new List<LastKill>();

        private IExtension extensionObject;

        public BossEndRanking()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Each element is written as its own length-delimited BossRanking submessage under tag 1,
        /// so list order and wire order match.
        /// </summary>
        [ProtoMember(1, Name = "ranks", DataFormat = DataFormat.Default)]
        public List<BossRanking> ranks
        {
            get
            {
                return this._ranks;
            }
        }

        [ProtoMember(2, IsRequired = false, Name = "self", DataFormat = DataFormat.Default), DefaultValue(null)]
        public BossRanking self
        {
            get
            {
                return this._self;
            }
            set
            {
                this._self = value;
            }
        }

        /// <summary>
        /// Repeated Item submessages under tag 3.
        /// </summary>
        [ProtoMember(3, Name = "items", DataFormat = DataFormat.Default)]
        public List<Item> items
        {
            get
            {
                return this._items;
            }
        }

        /// <summary>
        /// Repeated LastKill submessages under tag 4.
        /// </summary>
        [ProtoMember(4, Name = "kills", DataFormat = DataFormat.Default)]
        public List<LastKill> kills
        {
            get
            {
                return this._kills;
            }
        }

        /// <summary>
        /// win has tag 5 although its field is declared second. Tag numbers alone decide the wire
        /// layout, so reordering members changes nothing, but renumbering a tag breaks decoding
        /// against the other side. false is omitted when writing.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = "win", DataFormat = DataFormat.Default), DefaultValue(false)]
        public bool win
        {
            get
            {
                return this._win;
            }
            set
            {
                this._win = value;
            }
        }

        /// <summary>
        /// Nested entry type listed in the kills field. Its contract name is plain "LastKill",
        /// whatever its nesting in C#. Its first three fields are required and are written even
        /// when zero or default.
        /// </summary>
        [Serializable, ProtoContract(Name = "LastKill")]
        public class LastKill : IExtensible
        {
            private long _role_id;

            private string _nick_name;

            private int _career;

            /// <summary>
            /// A list of its own, filled by decoding like the parent's lists and never shared with
            /// the parent's items.
            /// </summary>
            private readonly List<Item> _items = new List<Item>();

            private IExtension extensionObject;

            public LastKill()
            {
            }

            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
            }

            [ProtoMember(1, IsRequired = true, Name = "role_id", DataFormat = DataFormat.TwosComplement)]
            public long role_id
            {
                get
                {
                    return this._role_id;
                }
                set
                {
                    this._role_id = value;
                }
            }

            [ProtoMember(2, IsRequired = true, Name = "nick_name", DataFormat = DataFormat.Default)]
            public string nick_name
            {
                get
                {
                    return this._nick_name;
                }
                set
                {
                    this._nick_name = value;
                }
            }

            /// <summary>
            /// A plain int code encoded as a varint; the values are not defined here.
            /// </summary>
            [ProtoMember(3, IsRequired = true, Name = "career", DataFormat = DataFormat.TwosComplement)]
            public int career
            {
                get
                {
                    return this._career;
                }
                set
                {
                    this._career = value;
                }
            }

            /// <summary>
            /// Repeated Item submessages under tag 4 inside each LastKill entry.
            /// </summary>
            [ProtoMember(4, Name = "items", DataFormat = DataFormat.Default)]
            public List<Item> items
            {
                get
                {
                    return this._items;
                }
            }
        }
    }

    /// <summary>
    /// Paging request for boss rankings. All three fields are optional, so a request whose values
    /// all equal their defaults encodes to an empty body.
    /// </summary>
    [Serializable, ProtoContract(Name = "BossPage")]
    public class BossPage : IExtensible
    {
        /// <summary>
        /// Unsigned, so it cannot hold a negative offset. It is still sent as a varint of one to
        /// five bytes.
        /// </summary>
        private uint _page_start;

        private uint _page_size;

        /// <summary>
        /// The enum travels as the varint of its numeric value and is omitted when it equals
        /// ActivityType.Default.
        /// </summary>
        private ActivityType _type;

        private IExtension extensionObject;

        public BossPage()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired = false, Name = "page_start", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
        public uint page_start
        {
            get
            {
                return this._page_start;
            }
            set
            {
                this._page_start = value;
            }
        }

        [ProtoMember(2, IsRequired = false, Name = "page_size", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
        public uint page_size
        {
            get
            {
                return this._page_size;
            }
            set
            {
                this._page_size = value;
            }
        }

        /// <summary>
        /// When decoding, a missing tag 3 leaves the enum at its construction-time value, the
        /// numeric zero of ActivityType.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = "type", DataFormat = DataFormat.TwosComplement), DefaultValue(ActivityType.Default)]
        public ActivityType type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }
    }

    /// <summary>
    /// Reply to a ranking page, with two parallel rankings. ranks and self form one pair, and
    /// total_ranks and total_self the other; each pairs a list with a single row for the player.
    /// stamina is required and written even at 0. time and interval_time are dropped at 0, so a
    /// reader cannot tell a zero from an absent value.
    /// </summary>
    [Serializable, ProtoContract(Name = "BossPageResponse")]
    public class BossPageResponse : IExtensible
    {
        /// <summary>
        /// Readonly lists, filled by appending during decoding like those in BossEndRanking.
        /// </summary>
        private readonly List<BossRanking> _ranks = new List<BossRanking>();

        private readonly List<BossRanking> _total_ranks = new List<BossRanking>();

        /// <summary>
        /// Either single-row field may stay null. DefaultValue(null) means a null row is not
        /// written.
        /// </summary>
        private BossRanking _self;

        private BossRanking _total_self;

        private int _stamina;

        private int _time;

        private int _interval_time;

        private IExtension extensionObject;

        public BossPageResponse()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Repeated BossRanking submessages under tag 1, kept apart from total_ranks under tag 3.
        /// </summary>
        [ProtoMember(1, Name = "ranks", DataFormat = DataFormat.Default)]
        public List<BossRanking> ranks
        {
            get
            {
                return this._ranks;
            }
        }

        [ProtoMember(2, IsRequired = false, Name = "self", DataFormat = DataFormat.Default), DefaultValue(null)]
        public BossRanking self
        {
            get
            {
                return this._self;
            }
            set
            {
                this._self = value;
            }
        }

        [ProtoMember(3, Name = "total_ranks", DataFormat = DataFormat.Default)]
        public List<BossRanking> total_ranks
        {
            get
            {
                return this._total_ranks;
            }
        }

        /// <summary>
        /// The counterpart of self for the total ranking. It is written only when non-null.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = "total_self", DataFormat = DataFormat.Default), DefaultValue(null)]
        public BossRanking total_self
        {
            get
            {
                return this._total_self;
            }
            set
            {
                this._total_self = value;
            }
        }

        /// <summary>
        /// Required, so it is written on every encode, including a value of 0.
        /// </summary>
        [ProtoMember(5, IsRequired = true, Name = "stamina", DataFormat = DataFormat.TwosComplement)]
        public int stamina
        {
            get
            {
                return this._stamina;
            }
            set
            {
                this._stamina = value;
            }
        }

        /// <summary>
        /// Optional plain int. Its unit is not stated by this type, and it is skipped when 0.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = "time", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
        public int time
        {
            get
            {
                return this._time;
            }
            set
            {
                this._time = value;
            }
        }

        /// <summary>
        /// Same encoding as time, but under tag 7. It too is skipped when 0.
        /// </summary>
        [ProtoMember(7, IsRequired = false, Name = "interval_time", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
        public int interval_time
        {
            get
            {
                return this._interval_time;
            }
            set
            {
                this._interval_time = value;
            }
        }
    }

    /// <summary>
    /// Reply holding only a reward Item list under tag 1. An empty list gives an empty message
    /// body.
    /// </summary>
    [Serializable, ProtoContract(Name = "BossAttackBoxResponse")]
    public class BossAttackBoxResponse : IExtensible
    {
        private readonly List<Item> _items = new List<Item>();

        private IExtension extensionObject;

        public BossAttackBoxResponse()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, Name = "items", DataFormat = DataFormat.Default)]
        public List<Item> items
        {
            get
            {
                return this._items;
            }
        }
    }

    /// <summary>
    /// Summary of one player, reused inside room invites, room member lists and room list entries.
    /// Tags 1, 2, 4 and 5 are required. status, vip, combat and master are left off the wire when
    /// they equal their defaults.
    /// </summary>
    [Serializable, ProtoContract(Name = "RoleInfo")]
    public class RoleInfo:IExtensible
    {
        private long _role_id;
            
        private string _nick_name;

        /// <summary>
        /// The initializer matches the DefaultValue on the status property, and the two must stay
        /// equal. An omitted tag 3 decodes to the initializer's value, while encoding omits values
        /// equal to the attribute's. If they differed, a status equal to the attribute would be
        /// dropped on write and come back as the initializer's value.
        /// </summary>
        private PveMatchStatus _status = PveMatchStatus.Matching_at;

        private int _level;

        private int _career;

        private int _vip;

        private int _combat;

        /// <summary>
        /// Encoded as a varint 0 or 1. false is not written at all.
        /// </summary>
        private bool _master; 

        private IExtension extensionObject;

        public RoleInfo()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired = true, Name = "role_id", DataFormat = DataFormat.TwosComplement)]
        public long role_id
        {
            get
            {
                return this._role_id;
            }
            set
            {
                this._role_id = value;
            }
        }

        [ProtoMember(2, IsRequired = true, Name = "nick_name", DataFormat = DataFormat.Default)]
        public string nick_name
        {
            get
            {
                return this._nick_name;
            }
            set
            {
                this._nick_name = value;
            }
        }

        /// <summary>
        /// Enum encoded as a varint of its numeric value.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = "status", DataFormat = DataFormat.TwosComplement), DefaultValue(PveMatchStatus.Matching_at)]
        public PveMatchStatus status
        {
            get
            {
                return this._status;
            }
            set
            {
                this._status = value;
            }
        }

        /// <summary>
        /// Required, so level 0 is still written.
        /// </summary>
        [ProtoMember(4, IsRequired = true, Name = "level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {
            get
            {
                return this._level;
            }
            set
            {
                this._level = value;
            }
        }

        [ProtoMember(5, IsRequired = true, Name = "career", DataFormat = DataFormat.TwosComplement)]
        public int career
        {
            get
            {
                return this._career;
            }
            set
            {
                this._career = value;
            }
        }

        /// <summary>
        /// vip and combat use the same rule: 0 is omitted, and an absent tag decodes to 0.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = "vip", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
        public int vip
        {
            get
            {
                return this._vip;
            }
            set
            {
                this._vip = value;
            }
        }

        [ProtoMember(7, IsRequired = false, Name = "combat", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
        public int combat
        {
            get
            {
                return this._combat;
            }
            set
            {
                this._combat = value;
            }
        }

        /// <summary>
        /// Tag 8 is the highest tag in RoleInfo. A new field needs an unused number so older
        /// readers keep it as extension data.
        /// </summary>
        [ProtoMember(8, IsRequired = false, Name = "master", DataFormat = DataFormat.Default), DefaultValue(false)]
        public bool master
        {
            get
            {
                return this._master;
            }
            set
            {
                this._master = value;
            }
        }
    }
    
    /// <summary>
    /// Request to open a room for an activity type. Worked example: type set, intimate false and
    /// map_id 0 encode as tag 1 alone, because the other two equal their defaults.
    /// </summary>
    [Serializable, ProtoContract(Name = "CreateRoom")]
    public class CreateRoom : IExtensible
    {
        private ActivityType _type;

        private bool _intimate;

        private int _map_id;

        private IExtension extensionObject;

        public CreateRoom()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Required enum, written even when it equals the enum's zero value.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "type", DataFormat = DataFormat.TwosComplement)]
        public ActivityType type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        [ProtoMember(2, IsRequired = false, Name = "intimate", DataFormat = DataFormat.Default), DefaultValue(false)]
        public bool intimate
        {
            get
            {
                return this._intimate;
            }
            set
            {
                this._intimate = value;
            }
        }

        /// <summary>
        /// Optional map id, dropped when 0.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = "map_id", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
        public int map_id
        {
            get
            {
                return this._map_id;
            }
            set
            {
                this._map_id = value;
            }
        }
    }

    /// <summary>
    /// Carries no fields of its own. Its encoded body holds only extension data kept from an
    /// earlier decode, and is empty otherwise.
    /// </summary>
    [Serializable, ProtoContract(Name = "CreateRoomResponse")]
    public class CreateRoomResponse : IExtensible
    {
        private IExtension extensionObject;

        public CreateRoomResponse()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Request naming a role and an activity type. Both tags are required and written even when
    /// zero.
    /// </summary>
    [Serializable, ProtoContract(Name = "InviteRole")]
    public class InviteRole : IExtensible
    {
        private long _role_id;

        private ActivityType _type;

        private IExtension extensionObject;

        public InviteRole()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired = true, Name = "role_id", DataFormat = DataFormat.TwosComplement)]
        public long role_id
        {
            get
            {
                return this._role_id;
            }
            set
            {
                this._role_id = value;
            }
        }

        [ProtoMember(2, IsRequired = true, Name = "type", DataFormat = DataFormat.TwosComplement)]
        public ActivityType type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }
    }

    /// <summary>
    /// Another field-less message; only kept extension data can appear in its body.
    /// </summary>
    [Serializable, ProtoContract(Name = "InviteRoleResponse")]
    public class InviteRoleResponse : IExtensible
    {
        private IExtension extensionObject;

        public InviteRoleResponse()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Invite payload with a room id, a RoleInfo submessage, an activity type, a required combat
    /// value and an optional map id. This combat is a separate field from RoleInfo.combat and,
    /// being required, is written even at 0.
    /// </summary>
    [Serializable, ProtoContract(Name = "RoomInviteResponse")]
    public class RoomInviteResponse : IExtensible
    {
        private long _room_id;

        private RoleInfo _role;

        private ActivityType _type;

        private int _combat;

        private int _map_id;

        private IExtension extensionObject;

        public RoomInviteResponse()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired = true, Name = "room_id", DataFormat = DataFormat.TwosComplement)]
        public long room_id
        {
            get
            {
                return this._room_id;
            }
            set
            {
                this._room_id = value;
            }
        }

        /// <summary>
        /// Written as a length-delimited RoleInfo submessage. RoleInfo's own required and default
        /// rules apply inside it.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "role", DataFormat = DataFormat.Default)]
        public RoleInfo role
        {
            get
            {
                return this._role;
            }
            set
            {
                this._role = value;
            }
        }

        [ProtoMember(3, IsRequired = true, Name = "type", DataFormat = DataFormat.TwosComplement)]
        public ActivityType type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        [ProtoMember(4, IsRequired = true, Name = "combat", DataFormat = DataFormat.TwosComplement)]
        public int combat
        {
            get
            {
                return this._combat;
            }
            set
            {
                this._combat = value;
            }
        }

        /// <summary>
        /// Optional here, unlike the required combat above; 0 is omitted.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = "map_id", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
        public int map_id
        {
            get
            {
                return this._map_id;
            }
            set
            {
                this._map_id = value;
            }
        }
    }

    /// <summary>
    /// Request with a room id and activity type, both required, and an optional map id that is
    /// dropped when 0.
    /// </summary>
    [Serializable, ProtoContract(Name = "JoinRoom")]
    public class JoinRoom : IExtensible
    {
        private long _room_id;

        private ActivityType _type;

        private int _map_id;

        private IExtension extensionObject;

        public JoinRoom()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired = true, Name = "room_id", DataFormat = DataFormat.TwosComplement)]
        public long room_id
        {
            get
            {
                return this._room_id;
            }
            set
            {
                this._room_id = value;
            }
        }

        [ProtoMember(2, IsRequired = true, Name = "type", DataFormat = DataFormat.TwosComplement)]
        public ActivityType type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        [ProtoMember(3, IsRequired = false, Name = "map_id", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
        public int map_id
        {
            get
            {
                return this._map_id;
            }
            set
            {
                this._map_id = value;
            }
        }
    }

    /// <summary>
    /// Field-less message like CreateRoomResponse.
    /// </summary>
    [Serializable, ProtoContract(Name = "JoinRoomResponse")]
    public class JoinRoomResponse : IExtensible
    {
        private IExtension extensionObject;

        public JoinRoomResponse()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Room state: id, member list, type and map. type is declared as int, not ActivityType. On the
    /// wire both are the same varint, so the values line up, but C# code comparing it with
    /// ActivityType needs a cast.
    /// </summary>
    [Serializable, ProtoContract(Name = "BattleRoomReponse")]
    public class BattleRoomReponse : IExtensible
    {
        private long _room_id;

        /// <summary>
        /// Readonly member list, appended to in wire order while decoding.
        /// </summary>
        private readonly List<RoleInfo> _roles = new List<RoleInfo>();

        private int _type;

        private int _map_id;

        private IExtension extensionObject;

        public BattleRoomReponse()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired = true, Name = "room_id", DataFormat = DataFormat.TwosComplement)]
        public long room_id
        {
            get
            {
                return this._room_id;
            }
            set
            {
                this._room_id = value;
            }
        }

        /// <summary>
        /// Repeated RoleInfo submessages under tag 2. Each member's status and master flag travel
        /// inside its own entry.
        /// </summary>
        [ProtoMember(2, Name = "roles", DataFormat = DataFormat.Default)]
        public List<RoleInfo> roles
        {
            get
            {
                return this._roles;
            }
        }

        /// <summary>
        /// Optional int, omitted at 0.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = "type", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
        public int type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        [ProtoMember(4, IsRequired = false, Name = "map_id", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
        public int map_id
        {
            get
            {
                return this._map_id;
            }
            set
            {
                this._map_id = value;
            }
        }
    }

    /// <summary>
    /// Request naming a role and an activity type, both required.
    /// </summary>
    [Serializable, ProtoContract(Name = "KickRole")]
    public class KickRole : IExtensible
    {
        private long _role_id;

        private ActivityType _type;

        private IExtension extensionObject;

        public KickRole()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired = true, Name = "role_id", DataFormat = DataFormat.TwosComplement)]
        public long role_id
        {
            get
            {
                return this._role_id;
            }
            set
            {
                this._role_id = value;
            }
        }

        [ProtoMember(2, IsRequired = true, Name = "type", DataFormat = DataFormat.TwosComplement)]
        public ActivityType type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }
    }

    /// <summary>
    /// Reply carrying only the required role id under tag 1, written even when it is 0.
    /// </summary>
    [Serializable, ProtoContract(Name = "KickRoleResponse")]
    public class KickRoleResponse:IExtensible
    {
        private long _role_id;

        private IExtension extensionObject;

        public KickRoleResponse()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired = true, Name = "role_id", DataFormat = DataFormat.TwosComplement)]
        public long role_id
        {
            get
            {
                return this._role_id;
            }
            set
            {
                this._role_id = value;
            }
        }
    }

    /// <summary>
    /// Paging request for rooms. type is required. page_num, page_size and map_id are omitted when
    /// 0, so a request with only type set encodes as tag 1 alone.
    /// </summary>
    [Serializable, ProtoContract(Name = "RoomList")]
    public class RoomList : IExtensible
    {
        private ActivityType _type;

        /// <summary>
        /// Unsigned varint like BossPage's fields, but sent under its own tag numbers in this
        /// message.
        /// </summary>
        private uint _page_num;

        private uint _page_size;

        private int _map_id;

        private IExtension extensionObject;

        public RoomList()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired = true, Name = "type", DataFormat = DataFormat.TwosComplement)]
        public ActivityType type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        [ProtoMember(2, IsRequired = false, Name = "page_num", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
        public uint page_num
        {
            get
            {
                return this._page_num;
            }
            set
            {
                this._page_num = value;
            }
        }

        [ProtoMember(3, IsRequired = false, Name = "page_size", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
        public uint page_size
        {
            get
            {
                return this._page_size;
            }
            set
            {
                this._page_size = value;
            }
        }

        [ProtoMember(4, IsRequired = false, Name = "map_id", DataFormat = DataFormat.TwosComplement), DefaultValue(0)]
        public int map_id
        {
            get
            {
                return this._map_id;
            }
            set
            {
                this._map_id = value;
            }
        }
    }

    /// <summary>
    /// Reply with a list of nested RoomInfo entries and a num counter. num is optional and
    /// unsigned, so 0 is not written.
    /// </summary>
    [Serializable, ProtoContract(Name = "RoomListResponse")]
    public class RoomListResponse : IExtensible
    {
        /// <summary>
        /// The element type is the nested RoomListResponse.RoomInfo, not RoleInfo. Entries are
        /// added during decoding in wire order.
        /// </summary>
        private readonly List<RoomInfo> _rooms = new List<RoomInfo>();

        private uint _num;

        private IExtension extensionObject;

        public RoomListResponse()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, Name = "rooms", DataFormat = DataFormat.Default)]
        public List<RoomInfo> rooms
        {
            get
            {
                return this._rooms;
            }
        }

        /// <summary>
        /// DefaultValue 0L goes with an unsigned property. A zero is omitted and comes back as 0.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "num", DataFormat = DataFormat.TwosComplement), DefaultValue(0L)]
        public uint num
        {
            get
            {
                return this._num;
            }
            set
            {
                this._num = value;
            }
        }

        /// <summary>
        /// One room entry. Its contract name is "RoomInfo" although the C# class is nested. All
        /// three fields are required, and master is a full RoleInfo submessage.
        /// </summary>
        [Serializable, ProtoContract(Name = "RoomInfo")]
        public class RoomInfo:IExtensible
        {
            private long _room_id;

            private int _player_num;

            private RoleInfo _master;

            private IExtension extensionObject;

            public RoomInfo()
            {
            }

            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
            }

            [ProtoMember(1, IsRequired = true, Name = "room_id", DataFormat = DataFormat.TwosComplement)]
            public long room_id
            {
                get
                {
                    return this._room_id;
                }
                set
                {
                    this._room_id = value;
                }
            }

            /// <summary>
            /// Required int varint, written even when 0.
            /// </summary>
            [ProtoMember(2, IsRequired = true, Name = "player_num", DataFormat = DataFormat.TwosComplement)]
            public int player_num
            {
                get
                {
                    return this._player_num;
                }
                set
                {
                    this._player_num = value;
                }
            }

            /// <summary>
            /// Length-delimited RoleInfo under tag 3. Its own defaulted fields may be omitted
            /// inside it.
            /// </summary>
            [ProtoMember(3, IsRequired = true, Name = "master", DataFormat = DataFormat.Default)]
            public RoleInfo master
            {
                get
                {
                    return this._master;
                }
                set
                {
                    this._master = value;
                }
            }
        }
    }

    /// <summary>
    /// Request carrying only a required activity type under tag 1.
    /// </summary>
    [Serializable, ProtoContract(Name = "ExistRoom")]
    public class ExistRoom : IExtensible
    {
        private ActivityType _type;

        private IExtension extensionObject;

        public ExistRoom()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired = true, Name = "type", DataFormat = DataFormat.TwosComplement)]
        public ActivityType type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }
    }

    /// <summary>
    /// Reply with one optional flag. false is omitted, so a reply with master_leave false has an
    /// empty body.
    /// </summary>
    [Serializable, ProtoContract(Name = "ExistRoomResponse")]
    public class ExistRoomResponse : IExtensible
    {
        private bool _master_leave;

        private IExtension extensionObject;

        public ExistRoomResponse()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired = false, Name = "master_leave", DataFormat = DataFormat.Default), DefaultValue(false)]
        public bool master_leave
        {
            get
            {
                return this._master_leave;
            }
            set
            {
                this._master_leave = value;
            }
        }
    }

    /// <summary>
    /// Request carrying only a required activity type. The enum is written as its numeric varint
    /// even when it equals ActivityType.Default.
    /// </summary>
    [Serializable, ProtoContract(Name = "WorldBossResourceBuy")]
    public class WorldBossResourceBuy : IExtensible
    {
        private ActivityType _type;

        private IExtension extensionObject;

        public WorldBossResourceBuy()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, IsRequired = true, Name = "type", DataFormat = DataFormat.TwosComplement)]
        public ActivityType type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }
    }
}
