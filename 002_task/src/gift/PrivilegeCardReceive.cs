/*
 * A protobuf-net request with one required int, buy_id.
 */
using System;

namespace gift
{
    [System.Serializable, ProtoBuf.ProtoContract(Name = @"PrivilegeCardReceive")]
    public class PrivilegeCardReceive : global::ProtoBuf.IExtensible
    {
        public PrivilegeCardReceive() {}
        
        private int _buy_id;
        /// <summary>
        /// Required, so buy_id is sent even when 0; the constructor placed before the field has no
        /// effect on the contract, which the attributes alone define.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"buy_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int buy_id
        {
            get { return _buy_id; }
            set { _buy_id = value; }
        }
        private ProtoBuf.IExtension extensionObject;

        ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => ProtoBuf.Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
}
