/*
 * Protobuf-net message that carries a required TrumpType and a required boolean flag.
 */
using System;
using ProtoBuf;

namespace trump
{
    [Serializable, ProtoContract(Name=@"ImmitSoul")]
    public partial class ImmitSoul : IExtensible
    {
        
        private trump.TrumpType _type;
        /// <summary>
        /// The enum is sent as a varint of its mapped integer value under field 1.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public trump.TrumpType type
        {
            get { return _type; }
            set { _type = value; }
        }
        private bool _diamond;
        /// <summary>
        /// Required, so false is still written, as 10 00. True is written as 10 01.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"diamond", DataFormat = DataFormat.Default)]
        public bool diamond
        {
            get { return _diamond; }
            set { _diamond = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
}
