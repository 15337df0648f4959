/*
 * An empty protobuf-net message: no declared fields, so it encodes to zero bytes, and unknown
 * fields are kept aside.
 */
using ProtoBuf;
using System;
namespace pet
{
  [Serializable, ProtoContract(Name=@"ReceiveDig")]
  public class ReceiveDig : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
