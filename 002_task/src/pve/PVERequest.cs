/*
 * Declares protobuf-net message contracts for a group game setup, a member's crossrealm and room
 * pair, and a pair of next-wave messages. The classes hold values only and are encoded by tag
 * number. The optional fields here use DefaultValue, so a field equal to its default is left off
 * the wire and reads back as that default when absent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace pve
{
	[Serializable, ProtoContract(Name = @"InternalMatchGame")]
	public class InternalMatchGame : IExtensible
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
		/// Each id is written as its own key plus a varint under tag 2, not packed, because
		/// IsPacked is not set. The readonly list is appended to during a read.
		/// </summary>
		private readonly List<long> _role_ids = new List<long>();
		[ProtoMember(2, Name = @"role_ids", DataFormat = DataFormat.TwosComplement)]
		public List<long> role_ids
		{
			get
			{
				return this._role_ids;
			}
		}

		/// <summary>
		/// An optional field with default 0. A value of 0 writes nothing and an absent field reads
		/// as 0; for example, 3 writes the key plus one byte.
		/// </summary>
		private int _robot_number = default(int);
		[ProtoMember(3, IsRequired = false, Name = @"robot_number", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int robot_number
		{
			get
			{
				return this._robot_number;
			}
			set
			{
				this._robot_number = value;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name = @"InternalMatchGameMember")]
	public class InternalMatchGameMember : IExtensible
	{
		/// <summary>
		/// Both fields are required, so crossrealm_id and room_id are always written, even as 0.
		/// </summary>
		private int _crossrealm_id;
		[ProtoMember(1, IsRequired = true, Name = @"crossrealm_id", DataFormat = DataFormat.TwosComplement)]
		public int crossrealm_id
		{
			get
			{
				return this._crossrealm_id;
			}
			set
			{
				this._crossrealm_id = value;
			}
		}
		private long _room_id;
		[ProtoMember(2, IsRequired = true, Name = @"room_id", DataFormat = DataFormat.TwosComplement)]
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
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Has no fields and encodes to an empty payload.
	/// </summary>
	[Serializable, ProtoContract(Name = @"SamsaraNextWave")]
	public class SamsaraNextWave : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name = @"SamsaraNextWaveResponse")]
	public class SamsaraNextWaveResponse : IExtensible
	{
		/// <summary>
		/// escape_time and now_floor are both optional with default 0. A response where both are 0
		/// therefore encodes to zero bytes, and the reader sees 0 for each.
		/// </summary>
		private int _escape_time = default(int);
		[ProtoMember(1, IsRequired = false, Name = @"escape_time", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int escape_time
		{
			get
			{
				return this._escape_time;
			}
			set
			{
				this._escape_time = value;
			}
		}

		private int _now_floor = default(int);
		[ProtoMember(2, IsRequired = false, Name = @"now_floor", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue(default(int))]
		public int now_floor
		{
			get
			{
				return this._now_floor;
			}
			set
			{
				this._now_floor = value;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
