/*
 * Protobuf-net message that carries one required integer title id under field 1.
 */
using System;
using ProtoBuf;

namespace title
{
    [Serializable, ProtoContract(Name=@"Enable")]
    public partial class Enable : IExtensible
    {
        
        private int _title_id;
        /// <summary>
        /// Required, so it is written even when the id is 0. An id of 7 encodes as 08 07.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"title_id", DataFormat = DataFormat.TwosComplement)]
        public int title_id
        {
            get { return _title_id; }
            set { _title_id = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
}
