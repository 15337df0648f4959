/*
 * Protobuf-net message that carries one required RewardType value under field 1.
 */
using System;
using ProtoBuf;

namespace trump
{
    [Serializable, ProtoContract(Name=@"ReceiveDailyReward")]
    public partial class ReceiveDailyReward : IExtensible
    {
        
        private trump.RewardType _type;
        /// <summary>
        /// The enum is written as the varint of its mapped integer value. Because the field is
        /// required, a value of 0 is still sent.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
        public trump.RewardType type
        {
            get { return _type; }
            set { _type = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
}
