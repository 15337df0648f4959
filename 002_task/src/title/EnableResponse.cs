/*
 * Protobuf-net message with a single required boolean, declared under field number 2.
 */
using System;
using ProtoBuf;

namespace title
{
    [Serializable, ProtoContract(Name=@"EnableResponse")]
    public partial class EnableResponse : IExtensible
    {
        
        private bool _success;
        /// <summary>
        /// The only member uses field 2, so true is sent as 10 01 and false as 10 00. A field 1
        /// arriving on the wire binds to no property and is kept in the extension store.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name=@"success", DataFormat = DataFormat.Default)]
        public bool success
        {
            get { return _success; }
            set { _success = value; }
        }
        private ProtoBuf.IExtension extensionObject;
        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    }
}
