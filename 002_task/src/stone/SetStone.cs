/*
 * Names a stone slot by is_role, position and position_index, numbered exactly as in RemoveStone,
 * and adds a required item id as field 4. protobuf-net writes every required field, even when it
 * is 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using ProtoBuf.Meta;

namespace stone
{
	[ProtoContract(Name = @"SetStone")]
	[Serializable]
	public class SetStone : IExtensible
	{
		public SetStone() {}
		
		private bool _is_role;
		/// <summary>
		/// Optional with default false: left out when false, and a missing field reads back as
		/// false.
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
		/// <summary>
		/// Required, so index 0 is written explicitly; there is no range check, so a negative index
		/// is accepted and costs ten bytes.
		/// </summary>
		[ProtoMember(3, IsRequired = true, Name = @"position_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int position_index
		{
			get { return _position_index; }
			set { _position_index = value; }
		}
  
		private int _item_id;
		/// <summary>
		/// Also required and unchecked; an item id of 0 is sent like any other value.
		/// </summary>
		[ProtoMember(4, IsRequired = true, Name = @"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int item_id
		{
			get { return _item_id; }
			set { _item_id = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
