/*
 * Protobuf-net request message with one optional flag, on_line, at field 1.
 */
using System;
using ProtoBuf;

namespace group {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"FindMember")]
	public partial class FindMember : global::ProtoBuf.IExtensible
	{
		
		public FindMember() {}
		
		/// <summary>
		/// Written only when true, as a varint 1 under key 0x08. False is the default and is
		/// omitted, which leaves an empty message.
		/// </summary>
		private bool _on_line = default(bool);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"on_line", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool on_line
		{
			get { return _on_line; }
			set { _on_line = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
