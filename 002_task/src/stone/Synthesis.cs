/*
 * Holds three required ints: a type, a wanted item id and a number, as varint fields 1 to 3. Each
 * one is written on every serialization, even when 0, and none is range-checked.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

namespace stone
{
	[ProtoContract(Name = @"Synthesis")]
	[Serializable]
	public class Synthesis : IExtensible
	{
		public Synthesis() {}
		
		private int _type;
		[ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
  
		private int _want_item_id;
		[ProtoMember(2, IsRequired = true, Name = @"want_item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int want_item_id
		{
			get { return _want_item_id; }
			set { _want_item_id = value; }
		}
  
		private int _number;
		/// <summary>
		/// A negative number is accepted and encoded as a ten-byte varint; nothing here limits it
		/// to positive counts.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name = @"number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int number
		{
			get { return _number; }
			set { _number = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
