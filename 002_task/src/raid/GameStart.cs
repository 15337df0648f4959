/*
 * Defines a protobuf-net message with two optional int fields that both default to 0. Either value
 * is omitted when it is 0 and reads back as 0 when absent, so a receiver sees zero and unsent as
 * the same thing.
 */
using System;
using ProtoBuf;
using System.ComponentModel;
namespace raid
{
    [Serializable, ProtoContract(Name=@"GameStart")]
    public class GameStart : IExtensible
    {
        private int _escape_time = default(int);
        private int _spend_time = default(int);
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = false, Name=@"escape_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int escape_time
        {
            get { return _escape_time; }
            set { _escape_time = value; }
        }
        /// <summary>
        /// Plain varint encoding: a negative value here would take ten bytes on the wire.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name=@"spend_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int spend_time
        {
            get { return _spend_time; }
            set { _spend_time = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
