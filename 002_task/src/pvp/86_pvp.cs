/*
 * Declares the PvP message contracts for browsing and creating rooms. These are a paged RoomList
 * request, a RoomListResponse with counters and nested RoomInfo rows, RoleInfo for one player, and
 * CreateRoom. Each property is bound to a fixed tag number, so the tags, not the names, must stay
 * stable between peers. Optional members with a DefaultValue are left off the wire when they equal
 * that value. Every class keeps an extension object, so unrecognised tags survive a read and a
 * re-write.
 */
using pro = global::ProtoBuf;
using global::System;
using pro0 = global::ProtoBuf;
using global::System.Collections.Generic;
#pragma warning disable CS1591, CS0612, CS3021,CS1570, CS1573, CS1712
namespace pvp {

	#region Messages
	/// <summary>
	/// page_num and page_size are required uints, written as plain varints even when 0. Nothing in
	/// this class bounds them or checks that page_size is non-zero.
	/// </summary>
	[global::System.Serializable, pro::ProtoContract(Name="RoomList")]
	public class RoomList : pro.IExtensible
	{
		private uint _page_num;
		private uint _page_size;
		private bool _friendly;
		private bool _league;

		[pro::ProtoMember(1, IsRequired = true, Name=@"page_num", DataFormat = pro::DataFormat.TwosComplement)]
		public uint page_num
		{
			get { return _page_num; }
			set { _page_num = value; }
		}

		[pro::ProtoMember(2, IsRequired = true, Name=@"page_size", DataFormat = pro::DataFormat.TwosComplement)]
		public uint page_size
		{
			get { return _page_size; }
			set { _page_size = value; }
		}

		/// <summary>
		/// friendly and league are optional bools with default false. A request that sets neither
		/// encodes only the two page fields.
		/// </summary>
		[pro::ProtoMember(3, IsRequired = false, Name=@"friendly", DataFormat = pro::DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool friendly
		{
			get { return _friendly; }
			set { _friendly = value; }
		}

		[pro::ProtoMember(4, IsRequired = false, Name=@"league", DataFormat = pro::DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool league
		{
			get { return _league; }
			set { _league = value; }
		}

		private pro::IExtension extensionObject;
		pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		  { return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// The four counters are optional with default 0 and are omitted at 0. The page of rows is
	/// carried under tag 1.
	/// </summary>
	[global::System.Serializable, pro::ProtoContract(Name="RoomListResponse")]
	public class RoomListResponse : pro.IExtensible
	{
		private int _all_player_num;
		private int _league_single;
		private int _league_team;
		private int _remaining_rewards;
		/// <summary>
		/// The list is readonly and initialised with the object. Deserialisation appends to it, so
		/// reusing an instance for a second read mixes both pages.
		/// </summary>
		private readonly global::System.Collections.Generic.List<RoomInfo> _list = new global::System.Collections.Generic.List<RoomInfo>();
		[pro::ProtoMember(1, Name=@"list", DataFormat = pro::DataFormat.Default)]
		public global::System.Collections.Generic.List<RoomInfo> list
		{
			get { return _list; }
		}

		[pro::ProtoMember(2, IsRequired = false, Name=@"all_player_num", DataFormat = pro::DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int all_player_num
		{
			get { return _all_player_num; }
			set { _all_player_num = value; }
		}

		[pro::ProtoMember(3, IsRequired = false, Name=@"league_single", DataFormat = pro::DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int league_single
		{
			get { return _league_single; }
			set { _league_single = value; }
		}

		[pro::ProtoMember(4, IsRequired = false, Name=@"league_team", DataFormat = pro::DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int league_team
		{
			get { return _league_team; }
			set { _league_team = value; }
		}

		[pro::ProtoMember(5, IsRequired = false, Name=@"remaining_rewards", DataFormat = pro::DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int remaining_rewards
		{
			get { return _remaining_rewards; }
			set { _remaining_rewards = value; }
		}

	  /// <summary>
	  /// label is a string here, whereas the PvE room entries use an int label. label, room_id,
	  /// master_name and player_num are required and written every time, while league is optional
	  /// with default 0.
	  /// </summary>
	  [global::System.Serializable, pro::ProtoContract(Name=@"RoomInfo")]
	  public class RoomInfo : pro.IExtensible
	  {
		private string _label;
		private long _room_id;
		private string _master_name;
		private int _player_num;
		private int _league;

		[pro::ProtoMember(1, IsRequired = true, Name=@"label", DataFormat = pro::DataFormat.Default)]
		public string label
		{
			get { return _label; }
			set { _label = value; }
		}

		[pro::ProtoMember(2, IsRequired = true, Name=@"room_id", DataFormat = pro::DataFormat.TwosComplement)]
		public long room_id
		{
			get { return _room_id; }
			set { _room_id = value; }
		}

		[pro::ProtoMember(3, IsRequired = true, Name=@"master_name", DataFormat = pro::DataFormat.Default)]
		public string master_name
		{
			get { return _master_name; }
			set { _master_name = value; }
		}

		[pro::ProtoMember(4, IsRequired = true, Name=@"player_num", DataFormat = pro::DataFormat.TwosComplement)]
		public int player_num
		{
			get { return _player_num; }
			set { _player_num = value; }
		}

		[pro::ProtoMember(5, IsRequired = false, Name=@"league", DataFormat = pro::DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int league
		{
			get { return _league; }
			set { _league = value; }
		}

		private pro::IExtension extensionObject;
		pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		  { return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	  }

		private pro::IExtension extensionObject;
		pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		  { return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Tags 1 to 6 are required, and status is a lib enum written as its numeric value. vip,
	/// combat_power and group are optional with default 0, so a role with all three at 0 encodes
	/// only the six required fields.
	/// </summary>
	[global::System.Serializable, pro::ProtoContract(Name="RoleInfo")]
	public class RoleInfo : pro.IExtensible
	{
		private long _role_id;
		private string _nickname;
		private int _level;
		private lib.RoomWaitingStatus _status;
		private int _career;
		private string _server_name;
		private int _vip;
		private int _combat_power;
		private int _group;

		[pro::ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = pro::DataFormat.TwosComplement)]
		public long role_id
		{
			get { return _role_id; }
			set { _role_id = value; }
		}

		[pro::ProtoMember(2, IsRequired = true, Name=@"nickname", DataFormat = pro::DataFormat.Default)]
		public string nickname
		{
			get { return _nickname; }
			set { _nickname = value; }
		}

		[pro::ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = pro::DataFormat.TwosComplement)]
		public int level
		{
			get { return _level; }
			set { _level = value; }
		}

		[pro::ProtoMember(4, IsRequired = true, Name=@"status", DataFormat = pro::DataFormat.TwosComplement)]
		public lib.RoomWaitingStatus status
		{
			get { return _status; }
			set { _status = value; }
		}

		[pro::ProtoMember(5, IsRequired = true, Name=@"career", DataFormat = pro::DataFormat.TwosComplement)]
		public int career
		{
			get { return _career; }
			set { _career = value; }
		}

		[pro::ProtoMember(6, IsRequired = true, Name=@"server_name", DataFormat = pro::DataFormat.Default)]
		public string server_name
		{
			get { return _server_name; }
			set { _server_name = value; }
		}

		[pro::ProtoMember(7, IsRequired = false, Name=@"vip", DataFormat = pro::DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int vip
		{
			get { return _vip; }
			set { _vip = value; }
		}

		[pro::ProtoMember(8, IsRequired = false, Name=@"combat_power", DataFormat = pro::DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int combat_power
		{
			get { return _combat_power; }
			set { _combat_power = value; }
		}

		[pro::ProtoMember(9, IsRequired = false, Name=@"group", DataFormat = pro::DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int group
		{
			get { return _group; }
			set { _group = value; }
		}

		private pro::IExtension extensionObject;
		pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		  { return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// The only field is the optional friendly. When it is false the body is empty, the same bytes
	/// as a default instance.
	/// </summary>
	[global::System.Serializable, pro::ProtoContract(Name="CreateRoom")]
	public class CreateRoom : pro.IExtensible
	{
		private bool _friendly;

		[pro::ProtoMember(1, IsRequired = false, Name=@"friendly", DataFormat = pro::DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool friendly
		{
			get { return _friendly; }
			set { _friendly = value; }
		}

		private pro::IExtension extensionObject;
		pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		  { return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	#endregion

}
#pragma warning restore CS1591, CS0612, CS3021,CS1570, CS1573, CS1712
