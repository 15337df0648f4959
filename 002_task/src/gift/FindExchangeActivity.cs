/*
 * Protobuf request with no declared fields; its extension store keeps any unknown fields that
 * arrive and writes them back out.
 */
using ProtoBuf;
using System;
namespace gift
{
  [Serializable, ProtoContract(Name=@"FindExchangeActivity")]
  public class FindExchangeActivity : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
