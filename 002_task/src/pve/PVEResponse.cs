/*
 * Declares protobuf-net message contracts for per-role reward lists, removing a role by role_id,
 * resource challenge counts, floor rewards and matchmaking. Two classes nest their element types,
 * Reward and ChallengeInfo, and serialize them as repeated length-delimited entries inside the
 * outer message. lib.Item supplies the item entries, encoded by its own contract. Optional fields
 * are omitted when they equal their DefaultValue and read back as that value when absent. Required
 * ones are always written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace pve
{
	[Serializable, ProtoContract(Name = @"MuiltRequestReward")]
	public class MuiltRequestReward : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name = @"MuiltRequestRewardResponse")]
	public class MuiltRequestRewardResponse : IExtensible
	{
		/// <summary>
		/// Each Reward is written as a separate length-delimited entry under tag 1. The readonly
		/// list is never null and is filled by appending during a read.
		/// </summary>
		private readonly List<MuiltRequestRewardResponse.Reward> _list = new List<MuiltRequestRewardResponse.Reward>();
		[ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
		public List<MuiltRequestRewardResponse.Reward> list
		{
			get
			{
				return this._list;
			}
		}

		/// <summary>
		/// Readers match this field by tag 5. Changing that number would stop it from decoding
		/// against peers that use 5, even though the field's position in the class is unchanged.
		/// </summary>
		private readonly List<lib.Item> _lottery_list = new List<lib.Item>();
		[ProtoMember(5, Name = @"lottery_list", DataFormat = DataFormat.Default)]
		public List<lib.Item> lottery_list
		{
			get
			{
				return this._lottery_list;
			}
		}

		/// <summary>
		/// Declared inside MuiltRequestRewardResponse, so code refers to it as
		/// MuiltRequestRewardResponse.Reward, while its contract name is just Reward.
		/// </summary>
		[Serializable, ProtoContract(Name = @"Reward")]
		public class Reward : IExtensible
		{
			/// <summary>
			/// This field backs the list property at tag 3 further down. The serializer reaches it
			/// through that property's attribute, not through where the field is declared.
			/// </summary>
			private readonly List<lib.Item> _list = new List<lib.Item>();
			private long _role_id;
			[ProtoMember(1, IsRequired = true, Name = @"role_id", DataFormat = DataFormat.TwosComplement)]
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
			/// A long varint. Values above the int range still encode correctly, using more bytes.
			/// </summary>
			private long _damage;
			[ProtoMember(2, IsRequired = true, Name = @"damage", DataFormat = DataFormat.TwosComplement)]
			public long damage
			{
				get
				{
					return this._damage;
				}
				set
				{
					this._damage = value;
				}
			}
			[ProtoMember(3, Name = @"list", DataFormat = DataFormat.Default)]
			public List<lib.Item> list
			{
				get
				{
					return this._list;
				}
			}

			/// <summary>
			/// The default is -1, not 0. So -1 is not written and an absent field reads as -1,
			/// while 0 is written because it differs from the default. For example, 2 writes the
			/// key plus one byte, and -1 writes nothing.
			/// </summary>
			private int _lottery_index = (int)-1;
			[ProtoMember(4, IsRequired = false, Name = @"lottery_index", DataFormat = DataFormat.TwosComplement)]
			[DefaultValue((int)-1)]
			public int lottery_index
			{
				get
				{
					return this._lottery_index;
				}
				set
				{
					this._lottery_index = value;
				}
			}

			private int _career;
			[ProtoMember(5, IsRequired = true, Name = @"career", DataFormat = DataFormat.TwosComplement)]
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
			/// A required string, written as length-prefixed UTF-8 under tag 6.
			/// </summary>
			private string _nickname;
			[ProtoMember(6, IsRequired = true, Name = @"nickname", DataFormat = DataFormat.Default)]
			public string nickname
			{
				get
				{
					return this._nickname;
				}
				set
				{
					this._nickname = value;
				}
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{
				return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
			}
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Kick and KickResponse share one layout, a required long at tag 1. The bytes of either class
	/// decode as the other.
	/// </summary>
	[Serializable, ProtoContract(Name = @"Kick")]
	public class Kick : IExtensible
	{
		private long _role_id;
		[ProtoMember(1, IsRequired = true, Name = @"role_id", DataFormat = DataFormat.TwosComplement)]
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
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name = @"KickResponse")]
	public class KickResponse : IExtensible
	{
		private long _role_id;
		[ProtoMember(1, IsRequired = true, Name = @"role_id", DataFormat = DataFormat.TwosComplement)]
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
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name = @"KickPrepareResponse")]
	public class KickPrepareResponse : IExtensible
	{
		/// <summary>
		/// A required int, so time is written even when it is 0.
		/// </summary>
		private int _time;
		[ProtoMember(1, IsRequired = true, Name = @"time", DataFormat = DataFormat.TwosComplement)]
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
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name = @"ResourceChallenge")]
	public class ResourceChallenge : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name = @"ResourceChallengeResponse")]
	public class ResourceChallengeResponse : IExtensible
	{
		/// <summary>
		/// item_num is required and always written. The list that follows holds one ChallengeInfo
		/// entry per element under tag 2.
		/// </summary>
		private int _item_num;
		[ProtoMember(1, IsRequired = true, Name = @"item_num", DataFormat = DataFormat.TwosComplement)]
		public int item_num
		{
			get
			{
				return this._item_num;
			}
			set
			{
				this._item_num = value;
			}
		}

		private readonly List<ResourceChallengeResponse.ChallengeInfo> _list = new List<ResourceChallengeResponse.ChallengeInfo>();
		[ProtoMember(2, Name = @"list", DataFormat = DataFormat.Default)]
		public List<ResourceChallengeResponse.ChallengeInfo> list
		{
			get
			{
				return this._list;
			}
		}

		/// <summary>
		/// Pairs a map_id with now_challenge_num, and both are required. An entry is therefore
		/// always written with both fields, even when either is 0.
		/// </summary>
		[Serializable, ProtoContract(Name = @"ChallengeInfo")]
		public class ChallengeInfo : IExtensible
		{
			private int _map_id;
			[ProtoMember(1, IsRequired = true, Name = @"map_id", DataFormat = DataFormat.TwosComplement)]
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
			private int _now_challenge_num;
			[ProtoMember(2, IsRequired = true, Name = @"now_challenge_num", DataFormat = DataFormat.TwosComplement)]
			public int now_challenge_num
			{
				get
				{
					return this._now_challenge_num;
				}
				set
				{
					this._now_challenge_num = value;
				}
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{
				return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
			}
		}

		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name = @"SamsaraReceiveReward")]
	public class SamsaraReceiveReward : IExtensible
	{
		/// <summary>
		/// The properties are declared as floor, reward_data, finish, but their tags are 1, 3 and
		/// 2. The attribute tag, not the declaration order, is what identifies each field on the
		/// wire.
		/// </summary>
		private int _floor = default(int);
		[ProtoMember(1, IsRequired = false, Name = @"floor", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int floor
		{
			get
			{
				return this._floor;
			}
			set
			{
				this._floor = value;
			}
		}

		/// <summary>
		/// Starts as string.Empty to match DefaultValue(""). An empty string is not written, and an
		/// absent field reads as empty rather than null.
		/// </summary>
		private string _reward_data = string.Empty;
		[ProtoMember(3, IsRequired = false, Name = @"reward_data", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string reward_data
		{
			get
			{
				return this._reward_data;
			}
			set
			{
				this._reward_data = value;
			}
		}

		/// <summary>
		/// Default false, so only true is written, as a one-byte varint.
		/// </summary>
		private bool _finish = default(bool);
		[ProtoMember(2, IsRequired = false, Name = @"finish", DataFormat = DataFormat.Default)]
		[DefaultValue(default(bool))]
		public bool finish
		{
			get
			{
				return this._finish;
			}
			set
			{
				this._finish = value;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name = @"StartMatch")]
	public class StartMatch : IExtensible
	{
		private int _map_id;
		[ProtoMember(1, IsRequired = true, Name = @"map_id", DataFormat = DataFormat.TwosComplement)]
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

		/// <summary>
		/// Optional with default false. A request with is_single false carries only map_id.
		/// </summary>
		private bool _is_single = default(bool);
		[ProtoMember(2, IsRequired = false, Name = @"is_single", DataFormat = DataFormat.Default)]
		[DefaultValue(default(bool))]
		public bool is_single
		{
			get
			{
				return this._is_single;
			}
			set
			{
				this._is_single = value;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name = @"StartMatchResponse")]
	public class StartMatchResponse : IExtensible
	{
		/// <summary>
		/// Both fields are required, so match is always written as 0 or 1, and average_match_time
		/// is written even when it is 0.
		/// </summary>
		private bool _match;
		[ProtoMember(1, IsRequired = true, Name = @"match", DataFormat = DataFormat.Default)]
		public bool match
		{
			get
			{
				return this._match;
			}
			set
			{
				this._match = value;
			}
		}
		private int _average_match_time;
		[ProtoMember(2, IsRequired = true, Name = @"average_match_time", DataFormat = DataFormat.TwosComplement)]
		public int average_match_time
		{
			get
			{
				return this._average_match_time;
			}
			set
			{
				this._average_match_time = value;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Has no fields and encodes to an empty payload.
	/// </summary>
	[Serializable, ProtoContract(Name = @"MatchGameSuccess")]
	public class MatchGameSuccess : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
