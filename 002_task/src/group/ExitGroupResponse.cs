/*
 * Protobuf-net message with one optional integer, dissolute_time, at field 1.
 */
using System;
using ProtoBuf;

namespace group {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ExitGroupResponse")]
	public partial class ExitGroupResponse : global::ProtoBuf.IExtensible
	{
		
		public ExitGroupResponse() {}
		/// <summary>
		/// Zero is the default and is not written, so an empty message and one carrying 0
		/// deserialize to the same value.
		/// </summary>
		private int _dissolute_time = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dissolute_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int dissolute_time
		{
			get { return _dissolute_time; }
			set { _dissolute_time = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
