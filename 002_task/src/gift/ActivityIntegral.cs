/*
 * A one-field protobuf-net request whose required type member carries a gift.IntegralType value.
 */
using System;

namespace gift
{
    [System.Serializable, ProtoBuf.ProtoContract(Name = @"ActivityIntegral")]
    public class ActivityIntegral : global::ProtoBuf.IExtensible
    {
        private gift.IntegralType _type;
        /// <summary>
        /// TwosComplement sends the value's numeric form as a varint; because the member is
        /// required, it is written even when that number is zero.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public gift.IntegralType type
        {
            get { return _type; }
            set { _type = value; }
        }
        private ProtoBuf.IExtension extensionObject;

        public ActivityIntegral() {}

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}
