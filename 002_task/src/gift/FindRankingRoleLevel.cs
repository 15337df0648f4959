/*
 * A protobuf-net request with one optional ActivityType member.
 */
using gift;
using ProtoBuf;
using System;
using System.ComponentModel;

namespace gift
{
    [Serializable, ProtoContract(Name = @"FindRankingRoleLevel")]
    public class FindRankingRoleLevel : IExtensible
    {
        private ActivityType _type;
        private IExtension extensionObject;

        public FindRankingRoleLevel()
        {
        }

        /// <summary>
        /// The member is skipped on output when it equals ActivityType.Default; the backing field
        /// starts at the enum's zero value, which is also what a message without tag 1 reads back
        /// as.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement), DefaultValue(ActivityType.Default)]
        public ActivityType type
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
