/*
 * A protobuf-net request with a single optional integer type.
 */
using System;

namespace gift
{
    [System.Serializable, ProtoBuf.ProtoContract(Name = @"FindLucky")]
    public class FindLucky : global::ProtoBuf.IExtensible
    {
        private int _type;
        /// <summary>
        /// With default 0, a type of 0 produces an empty message and an empty message reads back as
        /// type 0, so the receiver cannot tell an explicit 0 from an omitted one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private ProtoBuf.IExtension extensionObject;

        public FindLucky() {}

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}
