/*
 * Declares a protobuf-net message with a required enum at tag 1, an optional int at tag 2 and a
 * required int at tag 3. The explicit IExtensible hook keeps any unrecognised fields so they are
 * written back out.
 */
namespace equip
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="AdvancedResponse")]
	public class AdvancedResponse : global::ProtoBuf.IExtensible
	{
		public AdvancedResponse() {}
		
		private global::equip.PositionType _position_type;
		[global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="position_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::equip.PositionType position_type
		{
			get { return _position_type; }
			set { _position_type = value; }
		}
		/// <summary>
		/// Optional, with a default of 0 that matches the initialiser. An item_id of 0 is left out
		/// of the output, and a message without tag 2 reads back as 0.
		/// </summary>
		private int _item_id = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int item_id
		{
			get { return _item_id; }
			set { _item_id = value; }
		}
		private int _exp;
		[global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public int exp
		{
			get { return _exp; }
			set { _exp = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
