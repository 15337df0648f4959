/*
 * Protobuf-net reply made of a repeated list of FriendsInfo records and two optional counters.
 * Each list entry is written as its own length-delimited tag-1 record. The counters are left off
 * the wire when they are zero.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
namespace contact
{
	[Serializable, ProtoContract(Name=@"FindKaKaoResponse")]
	public class FindKaKaoResponse : IExtensible
	{

		/// <summary>
		/// Has no setter, so callers fill the existing list; decoding appends to it rather than
		/// replacing it.
		/// </summary>
		private readonly List<contact.FriendsInfo> _infos = new List<contact.FriendsInfo>();
		[ProtoMember(1, Name=@"infos", DataFormat = DataFormat.Default)]
		public List<contact.FriendsInfo> infos
		{
			get { return _infos; }
		}
		/// <summary>
		/// Absent and zero decode identically, so a reader cannot tell a sent 0 from an unsent one.
		/// </summary>
		private int _current_number = default(int);
		[ProtoMember(2, IsRequired = false, Name=@"current_number", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(default(int))]
		public int current_number
		{
			get { return _current_number; }
			set { _current_number = value; }
		}
		private int _max_number = default(int);
		[ProtoMember(3, IsRequired = false, Name=@"max_number", DataFormat = DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValueAttribute(default(int))]
		public int max_number
		{
			get { return _max_number; }
			set { _max_number = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
