/*
 * A protobuf-net reply with a required 64-bit gold amount and a required int position.
 */
using ProtoBuf;
using System;

namespace gift
{
    [Serializable, ProtoContract(Name = "GoldDrawResponse")]
    public class GoldDrawResponse : IExtensible
    {
        private long _gold;
        private int _position;
        private IExtension extensionObject;

        public GoldDrawResponse()
        {
        }

        /// <summary>
        /// Required, so tag 1 is emitted even for 0; gold is a signed 64-bit varint, and a negative
        /// amount costs ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "gold", DataFormat = DataFormat.TwosComplement)]
        public long gold
        {
            get
            {
                return this._gold;
            }
            set
            {
                this._gold = value;
            }
        }

        /// <summary>
        /// position is also always sent; a value under 128 fits in one varint byte after the 0x10
        /// key.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = "position", DataFormat = DataFormat.TwosComplement)]
        public int position
        {
            get
            {
                return this._position;
            }
            set
            {
                this._position = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
