/*
 * Protobuf-net message that reports one build type as optional field 1.
 */
using System;
using ProtoBuf;

namespace group {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuildUpgradeResponse")]
	public partial class BuildUpgradeResponse : global::ProtoBuf.IExtensible
	{
		
		public BuildUpgradeResponse() {}
		/// <summary>
		/// The initializer matches the DefaultValue below. JUYI is skipped when writing, so a
		/// message that omits field 1 reads back as JUYI on a freshly constructed instance.
		/// </summary>
		private BuildType _type = BuildType.JUYI;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(BuildType.JUYI)]
		public BuildType type
		{
			get { return _type; }
			set { _type = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
