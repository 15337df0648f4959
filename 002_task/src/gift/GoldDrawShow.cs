/*
 * An empty protobuf-net request with no members; only unknown fields stored in extensionObject can
 * appear in its serialized form.
 */
using ProtoBuf;
using System;

namespace gift
{
    [Serializable, ProtoContract(Name = "GoldDrawShow")]
    public class GoldDrawShow : IExtensible
    {
        private IExtension extensionObject;

        public GoldDrawShow()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
