/*
 * A protobuf-net reply giving a daily_count and a position, both required int varints.
 */
using ProtoBuf;
using System;

namespace gift
{
    [Serializable, ProtoContract(Name = "GoldDrawShowResponse")]
    public class GoldDrawShowResponse : IExtensible
    {
        private int _daily_count;
        private int _position;
        private IExtension extensionObject;

        public GoldDrawShowResponse()
        {
        }

        /// <summary>
        /// Because it is required, daily_count is written even as 0, so a reply always carries tag
        /// 1 and a reader sees an explicit count.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = "daily_count", DataFormat = DataFormat.TwosComplement)]
        public int daily_count
        {
            get
            {
                return this._daily_count;
            }
            set
            {
                this._daily_count = value;
            }
        }

        /// <summary>
        /// position is always written as well; with both members present, the smallest payload is
        /// four bytes: 08 00 10 00.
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
