/*
 * An empty protobuf-net request message; it declares no members, so its payload is empty unless
 * kept unknown fields are written back.
 */
using ProtoBuf;
using System;

namespace gift
{
    [Serializable, ProtoContract(Name = "GoldDraw")]
    public class GoldDraw : IExtensible
    {
        private IExtension extensionObject;

        public GoldDraw()
        {
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }
    }
}
