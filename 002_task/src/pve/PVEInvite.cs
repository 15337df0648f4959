/*
 * Declares protobuf-net message contracts whose classes only hold values; the protobuf-net
 * serializer turns them into bytes and back by matching the tag numbers in the ProtoMember
 * attributes. Property names and declaration order do not decide the encoding. InviteUser is
 * shared: it is embedded as the element type of InviteAcceptResponse.list and as the single field
 * of InviteJoinNotice, so a change to its tags changes both messages. Every class also keeps a
 * lazily created extension object, which lets fields with tags it does not declare survive a read
 * and a later write.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace pve
{
	/// <summary>
	/// Carries one required int, map_id, at tag 1; because it is required it is written even when
	/// it is 0.
	/// </summary>
	[Serializable, ProtoContract(Name = @"InviteCreate")]
	public class InviteCreate : IExtensible
	{
		private int _map_id;
		/// <summary>
		/// TwosComplement writes the int as a plain varint. Values 0 to 127 take one byte after the
		/// key, while a negative value is sign-extended to 64 bits and takes ten bytes.
		/// </summary>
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
		/// Stores fields whose tags this class does not declare, so they are written back out on
		/// reserialization. It stays null until the serializer calls GetExtensionObject with
		/// createIfMissing set to true.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name = @"InviteCreateResponse")]
	public class InviteCreateResponse : IExtensible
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
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name = @"InviteFriend")]
	public class InviteFriend : IExtensible
	{
		/// <summary>
		/// A long encoded as a varint under tag 1, so small positive ids stay short on the wire.
		/// </summary>
		private long _friend_id;
		[ProtoMember(1, IsRequired = true, Name = @"friend_id", DataFormat = DataFormat.TwosComplement)]
		public long friend_id
		{
			get
			{
				return this._friend_id;
			}
			set
			{
				this._friend_id = value;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Declares no members, so it encodes to an empty payload unless the extension object holds
	/// unknown fields.
	/// </summary>
	[Serializable, ProtoContract(Name = @"InviteFriendResponse")]
	public class InviteFriendResponse : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Uses the same first four tags as InviteUser, but map_id takes tag 5 here. That pushes vip to
	/// tag 6 and combat to tag 7, whereas InviteUser puts them at 5 and 6. Bytes written from one
	/// of these classes therefore cannot be read as the other, because a reader would take the
	/// map_id value as vip.
	/// </summary>
	[Serializable, ProtoContract(Name = @"InviteNotice")]
	public class InviteNotice : IExtensible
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
		private int _career;
		[ProtoMember(2, IsRequired = true, Name = @"career", DataFormat = DataFormat.TwosComplement)]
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
		private int _level;
		[ProtoMember(3, IsRequired = true, Name = @"level", DataFormat = DataFormat.TwosComplement)]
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
		private string _nickname;
		/// <summary>
		/// DataFormat.Default on a string means length-prefixed UTF-8 bytes under tag 4. Because
		/// the field is required, it is written even when it is empty.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name = @"nickname", DataFormat = DataFormat.Default)]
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
		private int _map_id;
		[ProtoMember(5, IsRequired = true, Name = @"map_id", DataFormat = DataFormat.TwosComplement)]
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
		private int _vip;
		[ProtoMember(6, IsRequired = true, Name = @"vip", DataFormat = DataFormat.TwosComplement)]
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
		private int _combat;
		[ProtoMember(7, IsRequired = true, Name = @"combat", DataFormat = DataFormat.TwosComplement)]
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
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Its layout is nested inside other messages, both as a list element and as a single field.
	/// Renumbering a tag here changes the encoding of both enclosing messages at once.
	/// </summary>
	[Serializable, ProtoContract(Name = @"InviteUser")]
	public class InviteUser : IExtensible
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
		private int _career;
		[ProtoMember(2, IsRequired = true, Name = @"career", DataFormat = DataFormat.TwosComplement)]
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
		private int _level;
		[ProtoMember(3, IsRequired = true, Name = @"level", DataFormat = DataFormat.TwosComplement)]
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
		private string _nickname;
		[ProtoMember(4, IsRequired = true, Name = @"nickname", DataFormat = DataFormat.Default)]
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
		private int _vip;
		[ProtoMember(5, IsRequired = true, Name = @"vip", DataFormat = DataFormat.TwosComplement)]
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
		private int _combat;
		[ProtoMember(6, IsRequired = true, Name = @"combat", DataFormat = DataFormat.TwosComplement)]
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
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name = @"InviteAccept")]
	public class InviteAccept : IExtensible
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

	[Serializable, ProtoContract(Name = @"InviteAcceptResponse")]
	public class InviteAcceptResponse : IExtensible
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
		/// The list is readonly and has no setter, so when reading, protobuf-net adds decoded items
		/// to this existing instance. It is never null. An empty list writes nothing, and each
		/// element is written as its own length-delimited InviteUser entry under tag 2.
		/// </summary>
		private readonly List<pve.InviteUser> _list = new List<pve.InviteUser>();
		[ProtoMember(2, Name = @"list", DataFormat = DataFormat.Default)]
		public List<pve.InviteUser> list
		{
			get
			{
				return this._list;
			}
		}

		/// <summary>
		/// Tag 3 follows the list at tag 2, and the reader matches it by tag. Its position among
		/// the properties has no effect on the encoding.
		/// </summary>
		private long _master_id;
		[ProtoMember(3, IsRequired = true, Name = @"master_id", DataFormat = DataFormat.TwosComplement)]
		public long master_id
		{
			get
			{
				return this._master_id;
			}
			set
			{
				this._master_id = value;
			}
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name = @"InviteJoinNotice")]
	public class InviteJoinNotice : IExtensible
	{
		/// <summary>
		/// Written as an embedded length-delimited InviteUser message under tag 1, carrying its six
		/// fields.
		/// </summary>
		private pve.InviteUser _user;
		[ProtoMember(1, IsRequired = true, Name = @"user", DataFormat = DataFormat.Default)]
		public pve.InviteUser user
		{
			get
			{
				return this._user;
			}
			set
			{
				this._user = value;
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
	[Serializable, ProtoContract(Name = @"InviteStart")]
	public class InviteStart : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name = @"InviteStartResponse")]
	public class InviteStartResponse : IExtensible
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
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	[Serializable, ProtoContract(Name = @"InviteLeave")]
	public class InviteLeave : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

	/// <summary>
	/// Carries a single required role_id, written as a varint at tag 1 even when it is 0.
	/// </summary>
	[Serializable, ProtoContract(Name = @"InviteLeaveResponse")]
	public class InviteLeaveResponse : IExtensible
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
}
