/*
 * Defines a protobuf-net message that carries a numeric id and a text payload. Both are marked
 * required, so they are written even when the id is 0 or the string is empty.
 */
using System;
using ProtoBuf;
namespace raid
{
    [Serializable, ProtoContract(Name=@"AiControl")]
    public class AiControl : IExtensible
    {
        private long _id;
        private string _msg;
        /// <summary>
        /// Holds fields that arrive on the wire but have no member here, so they can be written out
        /// again when this object is serialized.
        /// </summary>
        private IExtension extensionObject;

        [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        [ProtoMember(2, IsRequired = true, Name=@"msg", DataFormat = DataFormat.Default)]
        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
