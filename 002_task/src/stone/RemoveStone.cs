/*
 * Identifies a stone slot for protobuf-net by an optional is_role flag, a required position from
 * equip.PositionType and a required position index. SetStone and SynthesisStone begin with the
 * same three fields under the same numbers.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using ProtoBuf.Meta;

namespace stone
{
	[ProtoContract(Name = @"RemoveStone")]
	[Serializable]
	public class RemoveStone : IExtensible
	{
		public RemoveStone() {}
		
		private bool _is_role;
		/// <summary>
		/// False is the default and is not written, so only a true flag appears on the wire.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name = @"is_role", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[DefaultValue(default(bool))]
		public bool is_role
		{
			get { return _is_role; }
			set { _is_role = value; }
		}
  
		private global::equip.PositionType _position;
		/// <summary>
		/// The enum is written as its integer value in varint form, and it is written even for the
		/// zero member.
		/// </summary>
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
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
