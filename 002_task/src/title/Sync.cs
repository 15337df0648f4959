/*
 * Protobuf-net message with two optional integer title ids. When both are 0, the message
 * serializes to zero bytes.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace title
{
    [Serializable, ProtoContract(Name=@"Sync")]
    public partial class Sync : IExtensible
    {
        
        private int _get_title_id = default(int);
        /// <summary>
        /// A value of 0 is the declared default and is not written. A value of 12 adds the bytes 08
        /// 0C.
        /// </summary>
        [DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name=@"get_title_id", DataFormat = DataFormat.TwosComplement)]
        public int get_title_id
        {
            get { return _get_title_id; }
            set { _get_title_id = value; }
        }
        private int _lose_title_id = default(int);
        /// <summary>
        /// This field also defaults to 0 and is skipped when it is 0. A value of 12 encodes as 10
        /// 0C.
        /// </summary>
        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name=@"lose_title_id", DataFormat = DataFormat.TwosComplement)]
        public int lose_title_id
        {
            get { return _lose_title_id; }
            set { _lose_title_id = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
}
