/*
 * Declares the PvE message contracts for match rewards, emotes, room listing and viewing, the
 * samsara ranking, and drops. Each class is read and written by protobuf-net using the tag numbers
 * in its ProtoMember attributes, not the property names. Several requests pair with a class of the
 * same name plus Response. Nested classes are the element types of the repeated fields in their
 * outer class. Every class, nested ones included, holds an extension object, so tags it does not
 * declare are kept through a read and a re-write instead of being lost.
 */
using pro = global::ProtoBuf;
using global::System;
using pro0 = global::ProtoBuf;
using global::System.Collections.Generic;
#pragma warning disable CS1591, CS0612, CS3021,CS1570, CS1573, CS1712
namespace pve {

	#region Messages
	/// <summary>
	/// The only field, drop_id, is optional with DefaultValue 0. A drop_id of 0 is therefore not
	/// written, and a reader cannot tell 0 apart from a field that was never set.
	/// </summary>
	[global::System.Serializable, pro::ProtoContract(Name="GetMatchMapReward")]
	public class GetMatchMapReward : pro.IExtensible
	{
		private int _drop_id;

		/// <summary>
		/// Tag 1 is what identifies this value on the wire. Renaming the property is harmless, but
		/// changing the number breaks compatibility with any peer that still uses 1.
		/// </summary>
		[pro::ProtoMember(1, IsRequired = false, Name=@"drop_id", DataFormat = pro::DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int drop_id
		{
			get { return _drop_id; }
			set { _drop_id = value; }
		}

		private pro::IExtension extensionObject;
		/// <summary>
		/// This explicit IExtensible member is how protobuf-net stores unknown fields. The field is
		/// passed by ref so Extensible can create it only when createIfMissing is true; it stays
		/// null for messages that arrive with no unknown tags.
		/// </summary>
		pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		  { return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// This class has no fields, so its type alone is the message. Its encoded body is empty unless
	/// extension data was kept from an earlier read.
	/// </summary>
	[global::System.Serializable, pro::ProtoContract(Name="GetMatchMapRewardResponse")]
	public class GetMatchMapRewardResponse : pro.IExtensible
	{

		private pro::IExtension extensionObject;
		pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		  { return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// emotion_id is required. That means it is written even when its value is 0, unlike the
	/// optional int fields elsewhere in this file.
	/// </summary>
	[global::System.Serializable, pro::ProtoContract(Name="PveMatchSendEmotion")]
	public class PveMatchSendEmotion : pro.IExtensible
	{
		private int _emotion_id;

		/// <summary>
		/// TwosComplement is a plain varint. A value such as 5 takes one byte, but any negative
		/// value takes ten, because the sign bit is not ZigZag-folded.
		/// </summary>
		[pro::ProtoMember(1, IsRequired = true, Name=@"emotion_id", DataFormat = pro::DataFormat.TwosComplement)]
		public int emotion_id
		{
			get { return _emotion_id; }
			set { _emotion_id = value; }
		}

		private pro::IExtension extensionObject;
		pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		  { return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Both fields are required, so an instance whose role_id and emotion_id are both 0 still
	/// writes two field headers and two zero bytes.
	/// </summary>
	[global::System.Serializable, pro::ProtoContract(Name="PveMatchSendEmotionResponse")]
	public class PveMatchSendEmotionResponse : pro.IExtensible
	{
		private long _role_id;
		private int _emotion_id;

		[pro::ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = pro::DataFormat.TwosComplement)]
		public long role_id
		{
			get { return _role_id; }
			set { _role_id = value; }
		}

		[pro::ProtoMember(2, IsRequired = true, Name=@"emotion_id", DataFormat = pro::DataFormat.TwosComplement)]
		public int emotion_id
		{
			get { return _emotion_id; }
			set { _emotion_id = value; }
		}

		private pro::IExtension extensionObject;
		pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		  { return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// emotion_id sits at tag 2 here as well, but tag 1 holds room_id where the response holds
	/// role_id. Because only tags matter on the wire, these bytes read as
	/// PveMatchSendEmotionResponse would put room_id into role_id.
	/// </summary>
	[global::System.Serializable, pro::ProtoContract(Name="InternalPveMatchSendEmotion")]
	public class InternalPveMatchSendEmotion : pro.IExtensible
	{
		private long _room_id;
		private int _emotion_id;

		[pro::ProtoMember(1, IsRequired = true, Name=@"room_id", DataFormat = pro::DataFormat.TwosComplement)]
		public long room_id
		{
			get { return _room_id; }
			set { _room_id = value; }
		}

		[pro::ProtoMember(2, IsRequired = true, Name=@"emotion_id", DataFormat = pro::DataFormat.TwosComplement)]
		public int emotion_id
		{
			get { return _emotion_id; }
			set { _emotion_id = value; }
		}

		private pro::IExtension extensionObject;
		pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		  { return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// room_id and match are required. time is optional with default 0, so a time of 0 is omitted
	/// and reads back as 0 anyway.
	/// </summary>
	[global::System.Serializable, pro::ProtoContract(Name="InternalPveMatchRoomStart")]
	public class InternalPveMatchRoomStart : pro.IExtensible
	{
		private long _room_id;
		private bool _match;
		private int _time;

		[pro::ProtoMember(1, IsRequired = true, Name=@"room_id", DataFormat = pro::DataFormat.TwosComplement)]
		public long room_id
		{
			get { return _room_id; }
			set { _room_id = value; }
		}

		/// <summary>
		/// A bool with DataFormat.Default is written as a varint 0 or 1. Because the field is
		/// required, false is written as well.
		/// </summary>
		[pro::ProtoMember(2, IsRequired = true, Name=@"match", DataFormat = pro::DataFormat.Default)]
		public bool match
		{
			get { return _match; }
			set { _match = value; }
		}

		[pro::ProtoMember(3, IsRequired = false, Name=@"time", DataFormat = pro::DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int time
		{
			get { return _time; }
			set { _time = value; }
		}

		private pro::IExtension extensionObject;
		pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		  { return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// Like the other field-less classes, this message carries meaning only by its type.
	/// </summary>
	[global::System.Serializable, pro::ProtoContract(Name="CurrentRoomList")]
	public class CurrentRoomList : pro.IExtensible
	{

		private pro::IExtension extensionObject;
		pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		  { return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, pro::ProtoContract(Name="CurrentRoomListResponse")]
	public class CurrentRoomListResponse : pro.IExtensible
	{
		/// <summary>
		/// The list is readonly and created together with the object, so callers add to it rather
		/// than assign it. protobuf-net fills it by appending, so deserialising into an instance
		/// that already holds items keeps those items.
		/// </summary>
		private readonly global::System.Collections.Generic.List<Info> _list = new global::System.Collections.Generic.List<Info>();
		[pro::ProtoMember(1, Name=@"list", DataFormat = pro::DataFormat.Default)]
		public global::System.Collections.Generic.List<Info> list
		{
			get { return _list; }
		}

	  /// <summary>
	  /// Tags 1 to 5 match MatchRoomInfoResponse, but map_id, position and rotation are required
	  /// here. type sits at tag 6, which in MatchRoomInfoResponse is master, so bytes from one read
	  /// as the other would put type into master.
	  /// </summary>
	  [global::System.Serializable, pro::ProtoContract(Name=@"Info")]
	  public class Info : pro.IExtensible
	  {
		private int _label;
		private int _map_id;
		/// <summary>
		/// Repeated tag 3. An empty list writes nothing, so a room with no roles and a message
		/// without the field read back the same.
		/// </summary>
		private readonly global::System.Collections.Generic.List<RoleInfo> _roles = new global::System.Collections.Generic.List<RoleInfo>();
		private lib.Position _position;
		private lib.Rotation _rotation;
		private int _type;

		[pro::ProtoMember(1, IsRequired = true, Name=@"label", DataFormat = pro::DataFormat.TwosComplement)]
		public int label
		{
			get { return _label; }
			set { _label = value; }
		}

		[pro::ProtoMember(2, IsRequired = true, Name=@"map_id", DataFormat = pro::DataFormat.TwosComplement)]
		public int map_id
		{
			get { return _map_id; }
			set { _map_id = value; }
		}

		[pro::ProtoMember(3, Name=@"roles", DataFormat = pro::DataFormat.Default)]
		public global::System.Collections.Generic.List<RoleInfo> roles
		{
			get { return _roles; }
		}

		/// <summary>
		/// Because the field is required, position is written on every serialisation instead of
		/// being skipped when it equals a default. rotation at tag 5 follows the same rule.
		/// </summary>
		[pro::ProtoMember(4, IsRequired = true, Name=@"position", DataFormat = pro::DataFormat.Default)]
		public lib.Position position
		{
			get { return _position; }
			set { _position = value; }
		}

		[pro::ProtoMember(5, IsRequired = true, Name=@"rotation", DataFormat = pro::DataFormat.Default)]
		public lib.Rotation rotation
		{
			get { return _rotation; }
			set { _rotation = value; }
		}

		/// <summary>
		/// type is optional with default 0. Only a non-zero value reaches the wire.
		/// </summary>
		[pro::ProtoMember(6, IsRequired = false, Name=@"type", DataFormat = pro::DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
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
	/// Every field except label is optional, and each optional one is skipped while it equals its
	/// DefaultValue. Only label, plus any roles present, is certain to appear in the encoded bytes.
	/// </summary>
	[global::System.Serializable, pro::ProtoContract(Name="MatchRoomInfoResponse")]
	public class MatchRoomInfoResponse : pro.IExtensible
	{
		private int _label;
		private int _map_id;
		private readonly global::System.Collections.Generic.List<RoleInfo> _roles = new global::System.Collections.Generic.List<RoleInfo>();
		private lib.Position _position;
		private lib.Rotation _rotation;
		private long _master;
		private int _master_server;
		private int _type;

		[pro::ProtoMember(1, IsRequired = true, Name=@"label", DataFormat = pro::DataFormat.TwosComplement)]
		public int label
		{
			get { return _label; }
			set { _label = value; }
		}

		[pro::ProtoMember(2, IsRequired = false, Name=@"map_id", DataFormat = pro::DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int map_id
		{
			get { return _map_id; }
			set { _map_id = value; }
		}

		[pro::ProtoMember(3, Name=@"roles", DataFormat = pro::DataFormat.Default)]
		public global::System.Collections.Generic.List<RoleInfo> roles
		{
			get { return _roles; }
		}

		/// <summary>
		/// DefaultValue(null) makes null the default for this reference. A null position is not
		/// written and reads back as null; rotation behaves the same way.
		/// </summary>
		[pro::ProtoMember(4, IsRequired = false, Name=@"position", DataFormat = pro::DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public lib.Position position
		{
			get { return _position; }
			set { _position = value; }
		}

		[pro::ProtoMember(5, IsRequired = false, Name=@"rotation", DataFormat = pro::DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public lib.Rotation rotation
		{
			get { return _rotation; }
			set { _rotation = value; }
		}

		/// <summary>
		/// master is a long and master_server an int, both optional with default 0. A 0 in either
		/// is indistinguishable from a field that was absent.
		/// </summary>
		[pro::ProtoMember(6, IsRequired = false, Name=@"master", DataFormat = pro::DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long master
		{
			get { return _master; }
			set { _master = value; }
		}

		[pro::ProtoMember(7, IsRequired = false, Name=@"master_server", DataFormat = pro::DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int master_server
		{
			get { return _master_server; }
			set { _master_server = value; }
		}

		[pro::ProtoMember(8, IsRequired = false, Name=@"type", DataFormat = pro::DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}

		private pro::IExtension extensionObject;
		pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		  { return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// label is required. is_view is an optional bool with default false, so only true is ever
	/// written.
	/// </summary>
	[global::System.Serializable, pro::ProtoContract(Name="MatchRoomView")]
	public class MatchRoomView : pro.IExtensible
	{
		private int _label;
		private bool _is_view;

		[pro::ProtoMember(1, IsRequired = true, Name=@"label", DataFormat = pro::DataFormat.TwosComplement)]
		public int label
		{
			get { return _label; }
			set { _label = value; }
		}

		[pro::ProtoMember(2, IsRequired = false, Name=@"is_view", DataFormat = pro::DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool is_view
		{
			get { return _is_view; }
			set { _is_view = value; }
		}

		private pro::IExtension extensionObject;
		pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		  { return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[global::System.Serializable, pro::ProtoContract(Name="MatchRoomViewResponse")]
	public class MatchRoomViewResponse : pro.IExtensible
	{

		private pro::IExtension extensionObject;
		pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		  { return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// role_name is a required string, written as a length-prefixed UTF-8 field. An empty string
	/// still writes tag 1 with a length of 0.
	/// </summary>
	[global::System.Serializable, pro::ProtoContract(Name="SamsaraRoleLeave")]
	public class SamsaraRoleLeave : pro.IExtensible
	{
		private string _role_name;

		[pro::ProtoMember(1, IsRequired = true, Name=@"role_name", DataFormat = pro::DataFormat.Default)]
		public string role_name
		{
			get { return _role_name; }
			set { _role_name = value; }
		}

		private pro::IExtension extensionObject;
		pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		  { return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// type is an enum from the gift namespace. TwosComplement writes its integer value as a
	/// varint.
	/// </summary>
	[global::System.Serializable, pro::ProtoContract(Name="GetSamsaraRank")]
	public class GetSamsaraRank : pro.IExtensible
	{
		private global::gift.ActivityType _type;

		[pro::ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = pro::DataFormat.TwosComplement)]
		public global::gift.ActivityType type
		{
			get { return _type; }
			set { _type = value; }
		}

		private pro::IExtension extensionObject;
		pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		  { return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	/// <summary>
	/// The response holds two parallel groups, day and total. Each group is a repeated
	/// SamsaraRanking list plus one optional SamsaraRanking, and the single entries stay null
	/// unless set, in which case they are omitted.
	/// </summary>
	[global::System.Serializable, pro::ProtoContract(Name="GetSamsaraRankResponse")]
	public class GetSamsaraRankResponse : pro.IExtensible
	{
		private readonly global::System.Collections.Generic.List<SamsaraRanking> _day_ranks = new global::System.Collections.Generic.List<SamsaraRanking>();
		[pro::ProtoMember(1, Name=@"day_ranks", DataFormat = pro::DataFormat.Default)]
		public global::System.Collections.Generic.List<SamsaraRanking> day_ranks
		{
			get { return _day_ranks; }
		}

		/// <summary>
		/// The explicit null initializer matches DefaultValue(null). A fresh instance therefore
		/// writes nothing for tag 2 until day_self is assigned.
		/// </summary>
		private SamsaraRanking _day_self = null;
		[pro::ProtoMember(2, IsRequired = false, Name=@"day_self", DataFormat = pro::DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public SamsaraRanking day_self
		{
			get { return _day_self; }
			set { _day_self = value; }
		}
		private readonly global::System.Collections.Generic.List<SamsaraRanking> _total_ranks = new global::System.Collections.Generic.List<SamsaraRanking>();
		[pro::ProtoMember(3, Name=@"total_ranks", DataFormat = pro::DataFormat.Default)]
		public global::System.Collections.Generic.List<SamsaraRanking> total_ranks
		{
			get { return _total_ranks; }
		}

		private SamsaraRanking _total_self = null;
		[pro::ProtoMember(4, IsRequired = false, Name=@"total_self", DataFormat = pro::DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public SamsaraRanking total_self
		{
			get { return _total_self; }
			set { _total_self = value; }
		}

	  /// <summary>
	  /// rank is optional with default 0, while role_id, nick_name, floor and use_time are
	  /// required. A row with rank 0 omits tag 1 and reads back as 0.
	  /// </summary>
	  [global::System.Serializable, pro::ProtoContract(Name=@"SamsaraRanking")]
	  public class SamsaraRanking : pro.IExtensible
	  {
		private int _rank;
		private long _role_id;
		private string _nick_name;
		private int _floor;
		private long _use_time;

		[pro::ProtoMember(1, IsRequired = false, Name=@"rank", DataFormat = pro::DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int rank
		{
			get { return _rank; }
			set { _rank = value; }
		}

		[pro::ProtoMember(2, IsRequired = true, Name=@"role_id", DataFormat = pro::DataFormat.TwosComplement)]
		public long role_id
		{
			get { return _role_id; }
			set { _role_id = value; }
		}

		[pro::ProtoMember(3, IsRequired = true, Name=@"nick_name", DataFormat = pro::DataFormat.Default)]
		public string nick_name
		{
			get { return _nick_name; }
			set { _nick_name = value; }
		}

		[pro::ProtoMember(4, IsRequired = true, Name=@"floor", DataFormat = pro::DataFormat.TwosComplement)]
		public int floor
		{
			get { return _floor; }
			set { _floor = value; }
		}

		[pro::ProtoMember(5, IsRequired = true, Name=@"use_time", DataFormat = pro::DataFormat.TwosComplement)]
		public long use_time
		{
			get { return _use_time; }
			set { _use_time = value; }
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
	/// drops is the only field. An empty list produces an empty message body.
	/// </summary>
	[global::System.Serializable, pro::ProtoContract(Name="SamsaraDrop")]
	public class SamsaraDrop : pro.IExtensible
	{
		/// <summary>
		/// The list is readonly and filled by appending, the same as the other repeated fields in
		/// this file.
		/// </summary>
		private readonly global::System.Collections.Generic.List<DropPacket> _drops = new global::System.Collections.Generic.List<DropPacket>();
		[pro::ProtoMember(1, Name=@"drops", DataFormat = pro::DataFormat.Default)]
		public global::System.Collections.Generic.List<DropPacket> drops
		{
			get { return _drops; }
		}

	  /// <summary>
	  /// packetId and num are both required. Entries with the same packetId stay separate list
	  /// items, because nothing in this class merges them.
	  /// </summary>
	  [global::System.Serializable, pro::ProtoContract(Name=@"DropPacket")]
	  public class DropPacket : pro.IExtensible
	  {
		private int _packetId;
		private int _num;

		[pro::ProtoMember(1, IsRequired = true, Name=@"packetId", DataFormat = pro::DataFormat.TwosComplement)]
		public int packetId
		{
			get { return _packetId; }
			set { _packetId = value; }
		}

		[pro::ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = pro::DataFormat.TwosComplement)]
		public int num
		{
			get { return _num; }
			set { _num = value; }
		}

		private pro::IExtension extensionObject;
		pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		  { return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	  }

		private pro::IExtension extensionObject;
		pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		  { return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	#endregion

}
#pragma warning restore CS1591, CS0612, CS3021,CS1570, CS1573, CS1712
