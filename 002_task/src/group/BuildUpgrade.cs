/*
 * Protobuf-net message holding a single required build type as field 1, with an extension slot
 * that keeps any fields it does not declare.
 */
using System;
using ProtoBuf;

namespace group {
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuildUpgrade")]
	public partial class BuildUpgrade : global::ProtoBuf.IExtensible
{
		
		public BuildUpgrade() {}

        private BuildType _type;
        /// <summary>
        /// Required, so the value is written even when it is the enum's zero member, which is what
        /// a new instance starts with.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
