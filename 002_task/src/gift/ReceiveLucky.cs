/*
 * A protobuf-net request with an optional type, a required ten flag and an optional id.
 */
using System;

namespace gift
{
    [System.Serializable, ProtoBuf.ProtoContract(Name = @"ReceiveLucky")]
    public class ReceiveLucky : global::ProtoBuf.IExtensible
    {
        private int _type = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private bool _ten;
        /// <summary>
        /// ten is required, so it is written even when false, as bytes 10 00; type and id are
        /// optional and drop out at 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"ten", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool ten
        {
            get { return _ten; }
            set { _ten = value; }
        }
        private int _id = default(int);
        /// <summary>
        /// id defaults to 0; for example, type 0, ten true and id 0 encode as just the two bytes 10
        /// 01.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private ProtoBuf.IExtension extensionObject;

        public ReceiveLucky() {}

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}
