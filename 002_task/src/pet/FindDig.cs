/*
 * An empty protobuf-net message: no declared fields, so zero bytes on the wire, with unknown
 * fields kept aside.
 */
using ProtoBuf;
using System;
namespace pet
{
  [Serializable, ProtoContract(Name=@"FindDig")]
  public class FindDig : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
