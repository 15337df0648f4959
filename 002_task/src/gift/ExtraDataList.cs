/*
 * A one-member protobuf-net message whose required type is always written, even when its numeric
 * value is zero; unknown fields read in are kept in extensionObject and written back on
 * serialization.
 */
using ProtoBuf;
using System;

namespace gift
{
    [Serializable, ProtoContract(Name = @"ExtraDataList")]
    public class ExtraDataList : IExtensible
    {
        private ExtraDataType _type;
        private IExtension extensionObject;

        public ExtraDataList()
        {
        }

        [ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        public ExtraDataType type
        {
            get
            {
                return this._type;
            }
            set
            {
                this._type = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
