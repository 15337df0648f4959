/*
 * Declares protobuf-net message contracts for profile, stamina, user-info, sync and menu
 * exchanges; eight of the ten top-level classes form request and ...Response pairs, while Sync and
 * FindVip stand alone. Each message is a bag of properties mapped to wire tags, with no logic
 * beyond get, set and the extension slot. Scalars marked IsRequired are always written, while
 * optional ones with a DefaultValue are skipped on write when they equal that default and take it
 * back on read when absent. Repeated fields are getter-only lists created at construction, whose
 * element types are the nested RefineInfo, Resource, MenuDetail and HintInfo or types from other
 * namespaces.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace profile
{
	/// <summary>
	/// Request whose only field is role_id; a message built without setting it serializes to no
	/// fields at all.
	/// </summary>
	[global::System.Serializable, ProtoBuf.ProtoContract(Name="ProfileInfo")]
	public class ProfileInfo : IExtensible
	{
		private long _role_id;
		/// <summary>
		/// DefaultValue(0) lets the serializer omit role_id when it is 0, and an absent tag 1
		/// decodes back to 0, so a receiver can't tell 0 from unset.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(default(long))]
		[ProtoBuf.ProtoMember(1, IsRequired = false, Name="role_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public long role_id
		{
			get { return _role_id;}
			set { _role_id = value; }
		}
		private IExtension extensionObject;
		/// <summary>
		/// Holds fields under tags no property maps; storage is created only when asked for with
		/// createIfMissing true, so they survive a read and a later write.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Reply describing a role: tags 1 to 7 and 11 are required and always written, tags 8 to 10,
	/// 13, 15 and 16 are optional, and tags 12, 14 and 17 are repeated lists.
	/// </summary>
	[global::System.Serializable, ProtoBuf.ProtoContract(Name="ProfileInfoResponse")]
	public class ProfileInfoResponse : IExtensible
	{
		/// <summary>
		/// One element of refine_list pairing an equipment position with a level; both tags are
		/// required, so a level of 0 is still written.
		/// </summary>
		[global::System.Serializable, ProtoBuf.ProtoContract(Name="RefineInfo")]
		public class RefineInfo : IExtensible
		{
			private equip.PositionType _position_type;
			/// <summary>
			/// The enum goes on the wire as its underlying integer in varint form.
			/// </summary>
			[ProtoBuf.ProtoMember(1, IsRequired = true, Name="position_type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
			public equip.PositionType position_type
			{
				get { return _position_type; }
				set { _position_type = value; }
			}
			private int _level;
			[ProtoBuf.ProtoMember(2, IsRequired = true, Name="level", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
			public int level
			{
				get { return _level; }
				set { _level = value; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}


		/// <summary>
		/// Backing fields: scalars start at 0 and references at null, which is what a freshly
		/// constructed reply holds until each property is set.
		/// </summary>
		private long _role_id;
		private string _nickname;
		private int _level;
		private int _career;
		private int _league;
		private int _exp;
		private int _expmax;
		private int _friend_relation_level;
		private int _combat_power;
		private int _vip_level;
		/// <summary>
		/// _equipment has no initializer, so it is null until assigned even though its tag is
		/// marked required.
		/// </summary>
		private lib.EquipmentSummary _equipment;
		/// <summary>
		/// Repeated fields are readonly and created here, so each list exists from construction and
		/// is never null; deserializing adds entries into the existing list instead of replacing
		/// it.
		/// </summary>
		private readonly List<int> _fashions = new List<int>();
		private int _title_id;
		private readonly List<ProfileInfoResponse.RefineInfo> _refine_list = new List<ProfileInfoResponse.RefineInfo>();
		/// <summary>
		/// Set to null explicitly, matching the DefaultValue on group_info, so an unassigned group
		/// is left off the wire.
		/// </summary>
		private raid.NewRoleInitialize.GroupInfo _group_info = null;
		private int _wing_id;
		private readonly List<equip.GildInfo> _gild_list = new List<equip.GildInfo>();
		/// <summary>
		/// TwosComplement writes a plain varint, so a negative role_id costs ten bytes on the wire
		/// while small positive ids stay short.
		/// </summary>
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name="role_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public long role_id
		{
			get { return _role_id;}
			set { _role_id = value; }
		}
		/// <summary>
		/// Required string that is null until set.
		/// </summary>
		[ProtoBuf.ProtoMember(2, IsRequired = true, Name="nickname", DataFormat = ProtoBuf.DataFormat.Default)]
		public string nickname
		{
			get { return _nickname;}
			set { _nickname = value; }
		}
		[ProtoBuf.ProtoMember(3, IsRequired = true, Name="level", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int level
		{
			get { return _level;}
			set { _level = value; }
		}
		[ProtoBuf.ProtoMember(4, IsRequired = true, Name="career", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int career
		{
			get { return _career;}
			set { _career = value; }
		}
		[ProtoBuf.ProtoMember(5, IsRequired = true, Name="league", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int league
		{
			get { return _league;}
			set { _league = value; }
		}
		[ProtoBuf.ProtoMember(6, IsRequired = true, Name="exp", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int exp
		{
			get { return _exp;}
			set { _exp = value; }
		}
		[ProtoBuf.ProtoMember(7, IsRequired = true, Name="expmax", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int expmax
		{
			get { return _expmax;}
			set { _expmax = value; }
		}
		/// <summary>
		/// Optional ints from here through vip_level: a value of 0 equals the DefaultValue, so it
		/// is not written and an absent tag reads back as 0.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoBuf.ProtoMember(8, IsRequired = false, Name="friend_relation_level", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int friend_relation_level
		{
			get { return _friend_relation_level;}
			set { _friend_relation_level = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoBuf.ProtoMember(9, IsRequired = false, Name="combat_power", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int combat_power
		{
			get { return _combat_power;}
			set { _combat_power = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoBuf.ProtoMember(10, IsRequired = false, Name="vip_level", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int vip_level
		{
			get { return _vip_level;}
			set { _vip_level = value; }
		}
		[ProtoBuf.ProtoMember(11, IsRequired = true, Name="equipment", DataFormat = ProtoBuf.DataFormat.Default)]
		public lib.EquipmentSummary equipment
		{
			get { return _equipment;}
			set { _equipment = value; }
		}
		/// <summary>
		/// Getter-only list at tag 12 with no IsRequired flag; an empty list writes nothing, and
		/// ids are added through the returned list since there is no setter.
		/// </summary>
		[ProtoBuf.ProtoMember(12, Name="fashions", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public List<int> fashions
		{
			get { return _fashions; }
		}
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoBuf.ProtoMember(13, IsRequired = false, Name="title_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int title_id
		{
			get { return _title_id;}
			set { _title_id = value; }
		}
		/// <summary>
		/// Each RefineInfo element is written as a nested message under tag 14.
		/// </summary>
		[ProtoBuf.ProtoMember(14, Name="refine_list", DataFormat = ProtoBuf.DataFormat.Default)]
		public List<ProfileInfoResponse.RefineInfo> refine_list
		{
			get { return _refine_list; }
		}
		/// <summary>
		/// The DefaultValue here is null, the value the field starts with, so group_info is written
		/// only when a group object is assigned.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(default(raid.NewRoleInitialize.GroupInfo))]
		[ProtoBuf.ProtoMember(15, IsRequired = false, Name="group_info", DataFormat = ProtoBuf.DataFormat.Default)]
		public raid.NewRoleInitialize.GroupInfo group_info
		{
			get { return _group_info;}
			set { _group_info = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoBuf.ProtoMember(16, IsRequired = false, Name="wing_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int wing_id
		{
			get { return _wing_id;}
			set { _wing_id = value; }
		}
		/// <summary>
		/// Repeated tag 17 of equip.GildInfo messages, filled the same way as refine_list.
		/// </summary>
		[ProtoBuf.ProtoMember(17, Name="gild_list", DataFormat = ProtoBuf.DataFormat.Default)]
		public List<equip.GildInfo> gild_list
		{
			get { return _gild_list; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Has no members besides the extension slot, so it serializes to zero bytes unless unknown
	/// fields were kept from an earlier read.
	/// </summary>
	[global::System.Serializable, ProtoBuf.ProtoContract(Name="GetStamina")]
	public class GetStamina : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Both fields are required, so stamina and recover_time are written even when 0.
	/// </summary>
	[global::System.Serializable, ProtoBuf.ProtoContract(Name="GetStaminaResponse")]
	public class GetStaminaResponse : IExtensible
	{
		private int _stamina;
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name="stamina", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int stamina
		{
			get { return _stamina;}
			set { _stamina = value; }
		}
		private int _recover_time;
		[ProtoBuf.ProtoMember(2, IsRequired = true, Name="recover_time", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int recover_time
		{
			get { return _recover_time;}
			set { _recover_time = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Another memberless request; like GetStamina it encodes to an empty body.
	/// </summary>
	[global::System.Serializable, ProtoBuf.ProtoContract(Name="GetUserInfo")]
	public class GetUserInfo : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Reply with required tags 1 to 6, optional scalars from tag 8 on, and three repeated lists at
	/// tags 22, 24 and 26.
	/// </summary>
	[global::System.Serializable, ProtoBuf.ProtoContract(Name="GetUserInfoResponse")]
	public class GetUserInfoResponse : IExtensible
	{
		/// <summary>
		/// Element of the resource list pairing an int id with a long value; both are required and
		/// always written.
		/// </summary>
		[global::System.Serializable, ProtoBuf.ProtoContract(Name="Resource")]
		public class Resource : IExtensible
		{
			private int _id;
			[ProtoBuf.ProtoMember(1, IsRequired = true, Name="id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
			public int id
			{
				get { return _id; }
				set { _id = value; }
			}
			private long _value;
			[ProtoBuf.ProtoMember(2, IsRequired = true, Name="value", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
			public long value
			{
				get { return _value; }
				// Inside this setter, value is the implicit setter parameter, not the property of
				// the same name, so this stores the incoming argument.
				set { _value = value; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}


		private int _level;
		private int _exp;
		private long _coin;
		private long _diamonds_red;
		private long _diamonds_blue;
		private int _honor;
		/// <summary>
		/// Starts at 2 instead of 0, so a reply that never sets unlock_potions reports 2.
		/// </summary>
		private int _unlock_potions = (int)2;
		private int _essence;
		private int _denounce;
		private int _vip_level;
		private int _combat_power;
		private int _potion_number;
		private int _potion_escape_time;
		private bool _potion_auto_diamond;
		private long _pet_soul;
		private int _words_soul;
		/// <summary>
		/// pets, resource and gild_list are created here and never replaced, since their properties
		/// expose no setter.
		/// </summary>
		private readonly List<int> _pets = new List<int>();
		private int _pet_combat;
		private int _privilege_card_id;
		private long _cross_experience;
		private long _spar;
		private long _group_id;
		private readonly List<GetUserInfoResponse.Resource> _resource = new List<GetUserInfoResponse.Resource>();
		private int _wing_id;
		private readonly List<equip.GildInfo> _gild_list = new List<equip.GildInfo>();
		private int _activity_stamina;
		/// <summary>
		/// Tags 1 to 6 are always written; tag 7 is mapped by no member, so if a peer sends it, it
		/// lands in the extension object instead of a property.
		/// </summary>
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name="level", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int level
		{
			get { return _level;}
			set { _level = value; }
		}
		[ProtoBuf.ProtoMember(2, IsRequired = true, Name="exp", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int exp
		{
			get { return _exp;}
			set { _exp = value; }
		}
		/// <summary>
		/// coin and both diamond counts are longs, so they hold values past the int range that
		/// level, exp and honor are limited to.
		/// </summary>
		[ProtoBuf.ProtoMember(3, IsRequired = true, Name="coin", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public long coin
		{
			get { return _coin;}
			set { _coin = value; }
		}
		[ProtoBuf.ProtoMember(4, IsRequired = true, Name="diamonds_red", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public long diamonds_red
		{
			get { return _diamonds_red;}
			set { _diamonds_red = value; }
		}
		[ProtoBuf.ProtoMember(5, IsRequired = true, Name="diamonds_blue", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public long diamonds_blue
		{
			get { return _diamonds_blue;}
			set { _diamonds_blue = value; }
		}
		[ProtoBuf.ProtoMember(6, IsRequired = true, Name="honor", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int honor
		{
			get { return _honor;}
			set { _honor = value; }
		}
		/// <summary>
		/// This default has to stay equal to the field initializer of 2: the serializer omits the
		/// value when it is 2 and leaves the initializer in place when tag 8 is absent, so a sender
		/// holding 2 sends nothing and the receiver still ends up with 2.
		/// </summary>
		[global::System.ComponentModel.DefaultValue((int)2)]
		[ProtoBuf.ProtoMember(8, IsRequired = false, Name="unlock_potions", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int unlock_potions
		{
			get { return _unlock_potions;}
			set { _unlock_potions = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoBuf.ProtoMember(9, IsRequired = false, Name="essence", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int essence
		{
			get { return _essence;}
			set { _essence = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoBuf.ProtoMember(10, IsRequired = false, Name="denounce", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int denounce
		{
			get { return _denounce;}
			set { _denounce = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoBuf.ProtoMember(11, IsRequired = false, Name="vip_level", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int vip_level
		{
			get { return _vip_level;}
			set { _vip_level = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoBuf.ProtoMember(12, IsRequired = false, Name="combat_power", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int combat_power
		{
			get { return _combat_power;}
			set { _combat_power = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoBuf.ProtoMember(13, IsRequired = false, Name="potion_number", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int potion_number
		{
			get { return _potion_number;}
			set { _potion_number = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoBuf.ProtoMember(14, IsRequired = false, Name="potion_escape_time", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int potion_escape_time
		{
			get { return _potion_escape_time;}
			set { _potion_escape_time = value; }
		}
		/// <summary>
		/// false is the default, so only a true flag is written under tag 15.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(default(bool))]
		[ProtoBuf.ProtoMember(15, IsRequired = false, Name="potion_auto_diamond", DataFormat = ProtoBuf.DataFormat.Default)]
		public bool potion_auto_diamond
		{
			get { return _potion_auto_diamond;}
			set { _potion_auto_diamond = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(long))]
		[ProtoBuf.ProtoMember(16, IsRequired = false, Name="pet_soul", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public long pet_soul
		{
			get { return _pet_soul;}
			set { _pet_soul = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoBuf.ProtoMember(17, IsRequired = false, Name="words_soul", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int words_soul
		{
			get { return _words_soul;}
			set { _words_soul = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoBuf.ProtoMember(18, IsRequired = false, Name="pet_combat", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int pet_combat
		{
			get { return _pet_combat;}
			set { _pet_combat = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoBuf.ProtoMember(19, IsRequired = false, Name="privilege_card_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int privilege_card_id
		{
			get { return _privilege_card_id;}
			set { _privilege_card_id = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(long))]
		[ProtoBuf.ProtoMember(20, IsRequired = false, Name="cross_experience", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public long cross_experience
		{
			get { return _cross_experience;}
			set { _cross_experience = value; }
		}
		[global::System.ComponentModel.DefaultValue(default(long))]
		[ProtoBuf.ProtoMember(21, IsRequired = false, Name="spar", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public long spar
		{
			get { return _spar;}
			set { _spar = value; }
		}
		/// <summary>
		/// Repeated int list with no setter; each entry added to it is written under tag 22.
		/// </summary>
		[ProtoBuf.ProtoMember(22, Name="pets", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public List<int> pets
		{
			get { return _pets; }
		}
		[global::System.ComponentModel.DefaultValue(default(long))]
		[ProtoBuf.ProtoMember(23, IsRequired = false, Name="group_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public long group_id
		{
			get { return _group_id;}
			set { _group_id = value; }
		}
		/// <summary>
		/// Each Resource element is written as a nested message under tag 24; an empty list writes
		/// nothing.
		/// </summary>
		[ProtoBuf.ProtoMember(24, Name="resource", DataFormat = ProtoBuf.DataFormat.Default)]
		public List<GetUserInfoResponse.Resource> resource
		{
			get { return _resource; }
		}
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoBuf.ProtoMember(25, IsRequired = false, Name="wing_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int wing_id
		{
			get { return _wing_id;}
			set { _wing_id = value; }
		}
		[ProtoBuf.ProtoMember(26, Name="gild_list", DataFormat = ProtoBuf.DataFormat.Default)]
		public List<equip.GildInfo> gild_list
		{
			get { return _gild_list; }
		}
		/// <summary>
		/// Like the other optional ints, activity_stamina is dropped from the wire when 0.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoBuf.ProtoMember(27, IsRequired = false, Name="activity_stamina", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int activity_stamina
		{
			get { return _activity_stamina;}
			set { _activity_stamina = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// One update of a single player value selected by type: type and value are required and always
	/// written, while from, change and resource_id are optional ints left off the wire when 0.
	/// </summary>
	[global::System.Serializable, ProtoBuf.ProtoContract(Name="Sync")]
	public class Sync : IExtensible
	{
		/// <summary>
		/// Members run 1 to 19 with none at 0, so a new Sync holds 0 in type, which matches no
		/// named member, until one is assigned.
		/// </summary>
		[ProtoBuf.ProtoContract(Name="SyncType")]
		public enum SyncType
		{
			
			[ProtoBuf.ProtoEnum(Name="Level", Value=1)]
			Level = 1,
			
			[ProtoBuf.ProtoEnum(Name="Exp", Value=2)]
			Exp = 2,
			
			[ProtoBuf.ProtoEnum(Name="Gold", Value=3)]
			Gold = 3,
			
			[ProtoBuf.ProtoEnum(Name="RedDiamond", Value=4)]
			RedDiamond = 4,
			
			[ProtoBuf.ProtoEnum(Name="BlueDiamond", Value=5)]
			BlueDiamond = 5,
			
			[ProtoBuf.ProtoEnum(Name="Honor", Value=6)]
			Honor = 6,
			
			[ProtoBuf.ProtoEnum(Name="Essence", Value=7)]
			Essence = 7,
			
			[ProtoBuf.ProtoEnum(Name="Denounce", Value=8)]
			Denounce = 8,
			
			[ProtoBuf.ProtoEnum(Name="PetSoul", Value=9)]
			PetSoul = 9,
			
			[ProtoBuf.ProtoEnum(Name="WordsSoul", Value=10)]
			WordsSoul = 10,
			
			[ProtoBuf.ProtoEnum(Name="Stamina", Value=11)]
			Stamina = 11,
			
			[ProtoBuf.ProtoEnum(Name="AddCombat", Value=12)]
			AddCombat = 12,
			
			[ProtoBuf.ProtoEnum(Name="petCombat", Value=13)]
			petCombat = 13,
			
			[ProtoBuf.ProtoEnum(Name="CrossExperience", Value=14)]
			CrossExperience = 14,
			
			[ProtoBuf.ProtoEnum(Name="Spar", Value=15)]
			Spar = 15,
			
			[ProtoBuf.ProtoEnum(Name="Resource", Value=16)]
			Resource = 16,
			
			[ProtoBuf.ProtoEnum(Name="Sprite", Value=17)]
			Sprite = 17,
			
			[ProtoBuf.ProtoEnum(Name="Fashion", Value=18)]
			Fashion = 18,
			
			[ProtoBuf.ProtoEnum(Name="QUICKLY_POTION", Value=19)]
			QUICKLY_POTION = 19
		}
	
		private Sync.SyncType _type;
		[ProtoBuf.ProtoMember(1, IsRequired = true, Name="type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public Sync.SyncType type
		{
			get { return _type;}
			set { _type = value; }
		}
		private long _value;
		/// <summary>
		/// value is a long, wider than every other numeric field in Sync.
		/// </summary>
		[ProtoBuf.ProtoMember(2, IsRequired = true, Name="value", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public long value
		{
			get { return _value;}
			set { _value = value; }
		}
		private int _from;
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoBuf.ProtoMember(3, IsRequired = false, Name="from", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int from
		{
			get { return _from;}
			set { _from = value; }
		}
		/// <summary>
		/// change is an int while value is a long, so a change beyond the int range can't be
		/// carried in this field.
		/// </summary>
		private int _change;
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoBuf.ProtoMember(4, IsRequired = false, Name="change", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int change
		{
			get { return _change;}
			set { _change = value; }
		}
		private int _resource_id;
		[global::System.ComponentModel.DefaultValue(default(int))]
		[ProtoBuf.ProtoMember(5, IsRequired = false, Name="resource_id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
		public int resource_id
		{
			get { return _resource_id;}
			set { _resource_id = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Empty request answered by MenuInfoResponse.
	/// </summary>
	[global::System.Serializable, ProtoBuf.ProtoContract(Name="MenuInfo")]
	public class MenuInfo : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Reply made of two repeated lists, menu entries at tag 1 and hints at tag 2; either may be
	/// empty, and then nothing is written for it.
	/// </summary>
	[global::System.Serializable, ProtoBuf.ProtoContract(Name="MenuInfoResponse")]
	public class MenuInfoResponse : IExtensible
	{
		/// <summary>
		/// Entry with a required id and optional number and value, each omitted when 0.
		/// </summary>
		[global::System.Serializable, ProtoBuf.ProtoContract(Name="MenuDetail")]
		public class MenuDetail : IExtensible
		{
			private int _id;
			[ProtoBuf.ProtoMember(1, IsRequired = true, Name="id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
			public int id
			{
				get { return _id; }
				set { _id = value; }
			}
			private int _number;
			[global::System.ComponentModel.DefaultValue(default(int))]
			[ProtoBuf.ProtoMember(2, IsRequired = false, Name="number", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
			public int number
			{
				get { return _number;}
				set { _number = value; }
			}
			private int _value;
			[global::System.ComponentModel.DefaultValue(default(int))]
			[ProtoBuf.ProtoMember(3, IsRequired = false, Name="value", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
			public int value
			{
				get { return _value;}
				set { _value = value; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

		/// <summary>
		/// type is required and always written; value is optional and dropped when 0.
		/// </summary>
		[global::System.Serializable, ProtoBuf.ProtoContract(Name="HintInfo")]
		public class HintInfo : IExtensible
		{
			private HintType _type;
			[ProtoBuf.ProtoMember(1, IsRequired = true, Name="type", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
			public HintType type
			{
				get { return _type; }
				set { _type = value; }
			}
			private int _value;
			[global::System.ComponentModel.DefaultValue(default(int))]
			[ProtoBuf.ProtoMember(2, IsRequired = false, Name="value", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
			public int value
			{
				get { return _value;}
				set { _value = value; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}


		/// <summary>
		/// Both lists are created here and exposed only through getters, so they are never null.
		/// </summary>
		private readonly List<MenuInfoResponse.MenuDetail> _list = new List<MenuInfoResponse.MenuDetail>();
		private readonly List<MenuInfoResponse.HintInfo> _hints = new List<MenuInfoResponse.HintInfo>();
		[ProtoBuf.ProtoMember(1, Name="list", DataFormat = ProtoBuf.DataFormat.Default)]
		public List<MenuInfoResponse.MenuDetail> list
		{
			get { return _list; }
		}
		[ProtoBuf.ProtoMember(2, Name="hints", DataFormat = ProtoBuf.DataFormat.Default)]
		public List<MenuInfoResponse.HintInfo> hints
		{
			get { return _hints; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Request with no members beyond the extension slot, encoding to an empty body.
	/// </summary>
	[global::System.Serializable, ProtoBuf.ProtoContract(Name="FindVip")]
	public class FindVip : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
