/*
 * Declares protobuf-net message contracts keyed by tag number: flat property bags, several with no
 * fields at all, and a few holding lists or nested messages. ReceiveInfo is the element type of
 * both FindInfoResponse.list and FindGiftVipResponse.list. ActivitySubject appears in
 * ActivityShow, ActivityShowResponse and ActivityBannerClick, and TargetCollectResponse embeds
 * lib.Item from another namespace. Every class implements IExtensible with a lazily created
 * extension object, so fields a reader does not recognise are kept and written again. No class
 * here calls another or shares state; the order in which messages are sent is left to the code
 * using them.
 */
using gift;
namespace gift
{
    /// <summary>
    /// Used as the element of two response lists, so a change to its tags or types alters both
    /// messages at once. days and state are always written; vip_state is written only when it
    /// differs from OPEN.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ReceiveInfo")]
    public class ReceiveInfo : global::ProtoBuf.IExtensible
    {
        private int _days;

        private ReceiveState _state;

        /// <summary>
        /// The initialiser deliberately matches the DefaultValue attribute on vip_state, so a
        /// message that omits tag 3 reads back as OPEN. If the two disagreed, a value equal to the
        /// attribute would be dropped on write and come back as the initialiser's value instead.
        /// </summary>
        private ReceiveState _vip_state = ReceiveState.OPEN;

        /// <summary>
        /// Store for unrecognised fields met while reading. It stays null until protobuf-net asks
        /// for it with createIfMissing set to true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        public ReceiveInfo()
        {
        }

        /// <summary>
        /// Required, so it is written even when 0. TwosComplement uses a plain varint: days = 1
        /// becomes key 0x08 followed by 0x01, while any negative value takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "days", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int days
        {
            get
            {
                return this._days;
            }

            set
            {
                this._days = value;
            }
        }

        /// <summary>
        /// Enums go on the wire as their integer values. Renumbering ReceiveState members therefore
        /// changes what the other side reads, even though the field's Name stays the same.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public ReceiveState state
        {
            get
            {
                return this._state;
            }

            set
            {
                this._state = value;
            }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "vip_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(ReceiveState.OPEN)]
        public ReceiveState vip_state
        {
            get
            {
                return this._vip_state;
            }

            set
            {
                this._vip_state = value;
            }
        }

        /// <summary>
        /// Explicit interface implementation, reachable only through IExtensible.
        /// Extensible.GetExtensionObject creates the store when createIfMissing is true; otherwise
        /// it returns the current field, which may still be null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Has no members, so it serializes to an empty payload unless extension data was kept from an
    /// earlier read. The message type alone is what it conveys.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "FindInfo")]
    public class FindInfo : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        public FindInfo()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "FindInfoResponse")]
    public class FindInfoResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Read-only and created eagerly, so the list is never null. protobuf-net adds decoded
        /// items to this instance, which means merging a payload into an object that already holds
        /// items appends to them rather than replacing them.
        /// </summary>
        private readonly System.Collections.Generic.List<ReceiveInfo> _list = new System.Collections.Generic.List<ReceiveInfo>();

        private global::ProtoBuf.IExtension extensionObject;

        public FindInfoResponse()
        {
        }

        /// <summary>
        /// Repeated field with no IsRequired flag. An empty list writes nothing, and each
        /// ReceiveInfo is written as its own length-prefixed entry under tag 1, preserving order.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = "list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<ReceiveInfo> list
        {
            get
            {
                return this._list;
            }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Both fields are required and always written. A request with days = 2 and is_vip = false
    /// encodes as 0x08 0x02 0x10 0x00, where 0x10 is the key for tag 2 as a varint.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "Receive")]
    public class Receive : global::ProtoBuf.IExtensible
    {
        private int _days;

        private bool _is_vip;

        private global::ProtoBuf.IExtension extensionObject;

        public Receive()
        {
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "days", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int days
        {
            get
            {
                return this._days;
            }

            set
            {
                this._days = value;
            }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "is_vip", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool is_vip
        {
            get
            {
                return this._is_vip;
            }

            set
            {
                this._is_vip = value;
            }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Carries a single required bool, so even a false result produces a two-byte payload (0x08
    /// 0x00) rather than an empty one.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ReceiveResponse")]
    public class ReceiveResponse : global::ProtoBuf.IExtensible
    {
        private bool _state;
        private global::ProtoBuf.IExtension extensionObject;

        public ReceiveResponse()
        {
        }

        /// <summary>
        /// A bool with DataFormat.Default is a varint holding 0 or 1, so readers that see a larger
        /// number still treat it as non-zero under protobuf rules.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "state", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool state
        {
            get
            {
                return this._state;
            }

            set
            {
                this._state = value;
            }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }


    /// <summary>
    /// Field-less message: only its type matters, and it serializes to nothing beyond any preserved
    /// extension data.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "TargetList")]
    public class TargetList : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        public TargetList()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "TargetListResponse")]
    public class TargetListResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Holds nested TargetInfo entries. Like the other read-only lists here, it is filled in
        /// place during deserialization and is empty, not null, when tag 1 is absent.
        /// </summary>
        private readonly System.Collections.Generic.List<TargetListResponse.TargetInfo> _list = new System.Collections.Generic.List<TargetListResponse.TargetInfo>();

        private global::ProtoBuf.IExtension extensionObject;

        public TargetListResponse()
        {
        }

        /// <summary>
        /// Each TargetInfo is written as a length-prefixed sub-message under tag 1. An empty list
        /// produces no bytes for this field.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = "list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<TargetListResponse.TargetInfo> list
        {
            get
            {
                return this._list;
            }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Nested, so outside code must name it TargetListResponse.TargetInfo. All three fields are
        /// required and are written even when 0 or false.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "TargetInfo")]
        public class TargetInfo : global::ProtoBuf.IExtensible
        {
            private int _id;

            private bool _reached;

            private int _value;

            private global::ProtoBuf.IExtension extensionObject;

            public TargetInfo()
            {
            }

            /// <summary>
            /// Varint key for tag 1 is 0x08; an id of 150 follows as the two bytes 0x96 0x01
            /// because each varint byte carries seven bits.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int id
            {
                get
                {
                    return this._id;
                }

                set
                {
                    this._id = value;
                }
            }

            [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "reached", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public bool reached
            {
                get
                {
                    return this._reached;
                }

                set
                {
                    this._reached = value;
                }
            }

            /// <summary>
            /// In the setter, value is the C# keyword for the incoming argument, not this property,
            /// so the assignment stores the new number instead of recursing.
            /// </summary>
            [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int value
            {
                get
                {
                    return this._value;
                }

                set
                {
                    this._value = value;
                }
            }

            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
            }
        }
    }
    
    /// <summary>
    /// Carries one required id under tag 1. TargetCollectResponse uses the same tag for its own id
    /// and adds an item list under tag 2.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "TargetCollect")]
	public class TargetCollect : global::ProtoBuf.IExtensible
	{
		public TargetCollect() {}
		
		private int _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "TargetCollectResponse")]
	public class TargetCollectResponse : global::ProtoBuf.IExtensible
	{
		public TargetCollectResponse() {}
		
		private int _id;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// Items come from the lib namespace and are written as nested length-prefixed messages
		/// under tag 2. Any change to lib.Item's contract therefore changes this message's payload
		/// as well.
		/// </summary>
		private readonly System.Collections.Generic.List<lib.Item> _list = new System.Collections.Generic.List<lib.Item>();
		[global::ProtoBuf.ProtoMember(2, Name="list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public System.Collections.Generic.List<lib.Item> list
		{
			get { return _list; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

    /// <summary>
    /// Empty request message; it serializes to an empty payload apart from retained extension data.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "FindGiftVip")]
    public class FindGiftVip : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        public FindGiftVip()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "FindGiftVipResponse")]
    public class FindGiftVipResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Same element type as FindInfoResponse.list, so code that reads one list can read the
        /// other. Decoding appends into this pre-created list.
        /// </summary>
        private readonly System.Collections.Generic.List<ReceiveInfo> _list = new System.Collections.Generic.List<ReceiveInfo>();

        private global::ProtoBuf.IExtension extensionObject;

        public FindGiftVipResponse()
        {
        }

        [global::ProtoBuf.ProtoMember(1, Name = "list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<ReceiveInfo> list
        {
            get
            {
                return this._list;
            }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ReceiveVipGift")]
    public class ReceiveVipGift : global::ProtoBuf.IExtensible
    {
        private int _level;
        
        private global::ProtoBuf.IExtension extensionObject;

        public ReceiveVipGift()
        {
        }

        /// <summary>
        /// Required, written even when 0; a level of 5 encodes as 0x08 0x05.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ReceiveVipGiftResponse")]
    public class ReceiveVipGiftResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Backing field for the required state bool; a new instance holds false until set or read.
        /// </summary>
        private bool _state;
        private global::ProtoBuf.IExtension extensionObject;

        public ReceiveVipGiftResponse()
        {
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "state", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool state
        {
            get
            {
                return this._state;
            }

            set
            {
                this._state = value;
            }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "CdKey")]
    public class CdKey : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// No initialiser, so key is null on a new instance until it is assigned or read from tag
        /// 1.
        /// </summary>
        private string _key;
        private global::ProtoBuf.IExtension extensionObject;

        public CdKey()
        {
        }

        /// <summary>
        /// Strings are written as UTF-8 with a length prefix. A six-character ASCII key takes one
        /// key byte (0x0A, tag 1 length-delimited), one length byte (0x06) and six data bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "key", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string key
        {
            get
            {
                return this._key;
            }

            set
            {
                this._key = value;
            }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Has no fields, so the message's arrival is its whole content.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "CdKeyResponse")]
    public class CdKeyResponse : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        public CdKeyResponse()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Field-less message; its payload is empty unless extension data was kept.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "DailyStamina")]
    public class DailyStamina : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        public DailyStamina()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Field-less as well. Like DailyStamina, any unknown fields read into it are kept in
    /// extensionObject and written out again.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "DailyStaminaResponse")]
    public class DailyStaminaResponse : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        public DailyStaminaResponse()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "FindSign")]
    public class FindSign : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        public FindSign()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// days and sign_days are always written. month is optional, so its presence on the wire
    /// depends on its value.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "FindSignResponse")]
    public class FindSignResponse : global::ProtoBuf.IExtensible
    {
        private int _days;
        private int _sign_days;
        private int _month;
        private global::ProtoBuf.IExtension extensionObject;

        public FindSignResponse()
        {
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "days", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int days
        {
            get
            {
                return this._days;
            }

            set
            {
                this._days = value;
            }
        }

        /// <summary>
        /// Required like days above; a sign_days of 0 is still written as 0x10 0x00.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "sign_days", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int sign_days
        {
            get
            {
                return this._sign_days;
            }

            set
            {
                this._sign_days = value;
            }
        }

        /// <summary>
        /// Optional, with a default of 0. A month of 0 is not written, so a reader cannot tell an
        /// explicit 0 from a missing field; both read as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "month", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int month
        {
            get
            {
                return this._month;
            }

            set
            {
                this._month = value;
            }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Field-less message; it serializes to nothing apart from preserved extension data.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "Sign")]
    public class Sign : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        public Sign()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "SignResponse")]
    public class SignResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Holds the single required result flag; false on a new instance.
        /// </summary>
        private bool _state;
        private global::ProtoBuf.IExtension extensionObject;

        public SignResponse()
        {
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "state", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool state
        {
            get
            {
                return this._state;
            }

            set
            {
                this._state = value;
            }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    /// <summary>
    /// Field-less message, identified only by its type.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "CatShow")]
    public class CatShow : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        public CatShow()
        {
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Four required ints under tags 1 to 4, each written even when 0. A message with all zeros is
    /// eight bytes: keys 0x08, 0x10, 0x18, 0x20, each followed by 0x00.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "CatShowResponse")]
    public class CatShowResponse : global::ProtoBuf.IExtensible
    {
        private int _level;

        private int _exp;

        private int _gold_purchase;

        private int _pet_purchase;

        private global::ProtoBuf.IExtension extensionObject;

        public CatShowResponse()
        {
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int exp
        {
            get
            {
                return this._exp;
            }

            set
            {
                this._exp = value;
            }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = "gold_purchase", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gold_purchase
        {
            get
            {
                return this._gold_purchase;
            }

            set
            {
                this._gold_purchase = value;
            }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = "pet_purchase", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int pet_purchase
        {
            get
            {
                return this._pet_purchase;
            }

            set
            {
                this._pet_purchase = value;
            }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "CatPurchase")]
    public class CatPurchase : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Enum backing field; a new instance holds default(CatType) until it is assigned.
        /// </summary>
        private CatType _type;

        private global::ProtoBuf.IExtension extensionObject;

        public CatPurchase()
        {
        }

        /// <summary>
        /// Required, so the enum's integer is always sent, even when it is the zero member.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public CatType type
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

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "CatPurchaseResponse")]
    public class CatPurchaseResponse : global::ProtoBuf.IExtensible
    {
        private int _multiple;

        private global::ProtoBuf.IExtension extensionObject;

        public CatPurchaseResponse()
        {
        }

        /// <summary>
        /// Required int at tag 1. A multiple of 3 encodes as 0x08 0x03; a negative multiple would
        /// take ten bytes under TwosComplement.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "multiple", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int multiple
        {
            get
            {
                return this._multiple;
            }

            set
            {
                this._multiple = value;
            }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// type and activity_id are required; number, show and name are optional, and their
    /// initialisers match their DefaultValue attributes. Fields left at those defaults are omitted
    /// on write and restored on read.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ActivitySubject")]
    public class ActivitySubject : global::ProtoBuf.IExtensible
    {
        private ActivityType _type;

        private int _activity_id;

        private int _number = default(int);

        private bool _show = default(bool);

        /// <summary>
        /// Starts as "" to match DefaultValue(""). An empty name is therefore not written, and a
        /// message without tag 5 reads back as "" rather than null.
        /// </summary>
        private string _name = "";

        private global::ProtoBuf.IExtension extensionObject;

        public ActivitySubject()
        {
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = "activity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int activity_id
        {
            get
            {
                return this._activity_id;
            }

            set
            {
                this._activity_id = value;
            }
        }

        /// <summary>
        /// Optional: 0 is skipped on write, so a nonzero number is the only kind that reaches the
        /// wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int number
        {
            get
            {
                return this._number;
            }

            set
            {
                this._number = value;
            }
        }

        /// <summary>
        /// Optional bool: only true is written, as 0x20 0x01 under tag 4.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "show", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool show
        {
            get
            {
                return this._show;
            }

            set
            {
                this._show = value;
            }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get
            {
                return this._name;
            }

            set
            {
                this._name = value;
            }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// Wraps a single optional ActivitySubject. When subject is null, nothing is written and the
    /// payload is empty.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ActivityShow")]
    public class ActivityShow : global::ProtoBuf.IExtensible
    {
        private ActivitySubject _subject;

        private global::ProtoBuf.IExtension extensionObject;

        public ActivityShow()
        {
        }

        /// <summary>
        /// DefaultValue(null) together with IsRequired = false means a null subject is omitted. A
        /// present subject is written as a length-prefixed sub-message under tag 1.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = "subject", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ActivitySubject subject
        {
            get
            {
                return this._subject;
            }

            set
            {
                this._subject = value;
            }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ActivityShowResponse")]
    public class ActivityShowResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Pre-created and read-only; decoded subjects are appended here, and an absent tag 1
        /// leaves it empty.
        /// </summary>
        private readonly System.Collections.Generic.List<ActivitySubject> _subjects = new System.Collections.Generic.List<ActivitySubject>();

        private int _start_time = default(int);

        private int _end_time = default(int);

        private int _start_level = default(int);

        private int _end_level = default(int);

        /// <summary>
        /// No initialiser, so describe is null on a new instance even though tag 6 is required. It
        /// is filled from a message that carries tag 6.
        /// </summary>
        private string _describe;

        /// <summary>
        /// Initialised to ButtonNull to match the DefaultValue on banner_button, so an omitted tag
        /// 7 reads as ButtonNull.
        /// </summary>
        private ActivityButton _banner_button = ActivityButton.ButtonNull;

        private int _banner_number = default(int);

        private readonly System.Collections.Generic.List<ActivityShowResponse.RewardInfo> _rewards = new System.Collections.Generic.List<ActivityShowResponse.RewardInfo>();

        private global::ProtoBuf.IExtension extensionObject;

        public ActivityShowResponse()
        {
        }

        [global::ProtoBuf.ProtoMember(1, Name = "subjects", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<ActivitySubject> subjects
        {
            get
            {
                return this._subjects;
            }
        }

        /// <summary>
        /// Optional with default 0: a start_time of 0 is not sent, and a reader sees 0 whether the
        /// field was 0 or absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "start_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int start_time
        {
            get
            {
                return this._start_time;
            }

            set
            {
                this._start_time = value;
            }
        }

        /// <summary>
        /// Same rule as start_time: 0 and missing cannot be told apart on the reading side.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = "end_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int end_time
        {
            get
            {
                return this._end_time;
            }

            set
            {
                this._end_time = value;
            }
        }

        /// <summary>
        /// Optional level bound; 0 is skipped on write and restored as 0 on read.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "start_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int start_level
        {
            get
            {
                return this._start_level;
            }

            set
            {
                this._start_level = value;
            }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "end_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int end_level
        {
            get
            {
                return this._end_level;
            }

            set
            {
                this._end_level = value;
            }
        }

        /// <summary>
        /// The only required field in this message; it is always written, unlike the optional ints
        /// around it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = "describe", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string describe
        {
            get
            {
                return this._describe;
            }

            set
            {
                this._describe = value;
            }
        }

        /// <summary>
        /// Omitted when equal to ButtonNull; any other member goes out as its integer under tag 7.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = "banner_button", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(ActivityButton.ButtonNull)]
        public ActivityButton banner_button
        {
            get
            {
                return this._banner_button;
            }

            set
            {
                this._banner_button = value;
            }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = "banner_number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int banner_number
        {
            get
            {
                return this._banner_number;
            }

            set
            {
                this._banner_number = value;
            }
        }

        /// <summary>
        /// Repeated nested RewardInfo entries under tag 9, written in list order; an empty list
        /// writes nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, Name = "rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<ActivityShowResponse.RewardInfo> rewards
        {
            get
            {
                return this._rewards;
            }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Nested, so outside code names it ActivityShowResponse.RewardInfo. Only id is required;
        /// each other field has an initialiser equal to its DefaultValue, so untouched fields cost
        /// no bytes.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "RewardInfo")]
        public class RewardInfo : global::ProtoBuf.IExtensible
        {
            private int _id;

            /// <summary>
            /// Starts as "" to match DefaultValue(""), so an omitted tag 2 reads as an empty string
            /// rather than null.
            /// </summary>
            private string _describe = "";

            /// <summary>
            /// Pre-created and read-only; decoded values are appended, so merging into an existing
            /// RewardInfo extends the list.
            /// </summary>
            private readonly System.Collections.Generic.List<int> _reward_packet = new System.Collections.Generic.List<int>();

            private ActivityButton _button = ActivityButton.ButtonNull;

            private int _button_number = default(int);

            private int _button_number_2 = default(int);

            private int _number = default(int);

            private global::ProtoBuf.IExtension extensionObject;

            public RewardInfo()
            {
            }

            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int id
            {
                get
                {
                    return this._id;
                }

                set
                {
                    this._id = value;
                }
            }

            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = "describe", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue("")]
            public string describe
            {
                get
                {
                    return this._describe;
                }

                set
                {
                    this._describe = value;
                }
            }

            /// <summary>
            /// Packed: all values share one length-delimited block under key 0x1A instead of a key
            /// per element. For [1, 2, 300], the payload is 0x1A 0x04 0x01 0x02 0xAC 0x02, since
            /// 300 needs two varint bytes.
            /// </summary>
            [global::ProtoBuf.ProtoMember(3, Name = "reward_packet", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
            public System.Collections.Generic.List<int> reward_packet
            {
                get
                {
                    return this._reward_packet;
                }
            }

            /// <summary>
            /// Omitted when ButtonNull, which is also the value a reader gets when tag 4 is absent.
            /// </summary>
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "button", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(ActivityButton.ButtonNull)]
            public ActivityButton button
            {
                get
                {
                    return this._button;
                }

                set
                {
                    this._button = value;
                }
            }

            /// <summary>
            /// Optional int at tag 5; 0 is not written.
            /// </summary>
            [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = "button_number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int button_number
            {
                get
                {
                    return this._button_number;
                }

                set
                {
                    this._button_number = value;
                }
            }

            /// <summary>
            /// Optional int at tag 6, independent of button_number; 0 is not written.
            /// </summary>
            [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = "button_number_2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int button_number_2
            {
                get
                {
                    return this._button_number_2;
                }

                set
                {
                    this._button_number_2 = value;
                }
            }

            /// <summary>
            /// Optional int at tag 7. Its 0 default matches the initialiser, so absent and 0 read
            /// the same.
            /// </summary>
            [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = "number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int number
            {
                get
                {
                    return this._number;
                }

                set
                {
                    this._number = value;
                }
            }

            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
            }
        }
    }

    /// <summary>
    /// Carries the same ActivitySubject as ActivityShow, but here subject is required rather than
    /// optional.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = "ActivityBannerClick")]
    public class ActivityBannerClick : global::ProtoBuf.IExtensible
    {
        private ActivitySubject _subject;
        private global::ProtoBuf.IExtension extensionObject;

        public ActivityBannerClick()
        {
        }

        /// <summary>
        /// Required sub-message written as a length-prefixed block under tag 1. Unlike
        /// ActivityShow.subject, it carries no null default.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = "subject", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public ActivitySubject subject
        {
            get
            {
                return this._subject;
            }

            set
            {
                this._subject = value;
            }
        }

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
    
} // end of namespace gift
