/*
 * Protobuf-net request message pairing a required item id with an optional number.
 */
using System;
using ProtoBuf;

namespace group {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShopBuy")]
	public partial class ShopBuy : global::ProtoBuf.IExtensible
	{
		
		public ShopBuy() {}

        /// <summary>
        /// Written even when it is 0, under key 0x08.
        /// </summary>
        private int _item_id;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int item_id
        {
            get { return _item_id; }
            set { _item_id = value; }
        }

        /// <summary>
        /// Optional with default 0, so a number of 0 is not written and the message holds only the
        /// item id. A reader cannot tell 0 from an absent number.
        /// </summary>
        private int _number = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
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
