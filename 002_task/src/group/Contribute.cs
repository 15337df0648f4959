/*
 * Protobuf-net message pairing an item type with an integer count. Both are required, so each is
 * written as a varint even when it is zero.
 */
using System;
using ProtoBuf;
using lib;

namespace group {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Contribute")]
	public partial class Contribute : global::ProtoBuf.IExtensible
	{
		
		public Contribute() {}
		
		private lib.ItemType _type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public lib.ItemType type
		{
			get { return _type; }
			set { _type = value; }
		}
		
		private int _number;
		/// <summary>
		/// TwosComplement writes a plain varint: a count of 10 takes one byte after the key 0x10,
		/// while a negative count grows to ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int number
		{
			get { return _number; }
			set { _number = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
