/*
 * Names a stone slot with the same three leading fields as RemoveStone and SetStone, then adds a
 * required to_id as field 4. All fields except is_role are always written.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using ProtoBuf.Meta;

namespace stone
{
	[ProtoContract(Name = @"SynthesisStone")]
	[Serializable]
	public class SynthesisStone : IExtensible
	{
		public SynthesisStone() {}
		
		private bool _is_role;
		/// <summary>
		/// Only a true is_role is written; false is the declared default, and it is also what an
		/// absent field reads as.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = @"is_role", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(default(bool))]
		public bool is_role
		{
			get { return _is_role; }
			set { _is_role = value; }
		}
  
		private global::equip.PositionType _position;
		[ProtoMember(2, IsRequired = true, Name = @"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::equip.PositionType position
		{
			get { return _position; }
			set { _position = value; }
		}
  
		private int _position_index;
		[ProtoMember(3, IsRequired = true, Name = @"position_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int position_index
		{
			get { return _position_index; }
			set { _position_index = value; }
		}
  
		private int _to_id;
		/// <summary>
		/// Field 4 here and item_id in SetStone share a number and a type, so the bytes of one
		/// decode as the other without error; the reader must know the message type beforehand.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name = @"to_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int to_id
		{
			get { return _to_id; }
			set { _to_id = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
