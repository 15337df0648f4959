/*
 * A protobuf-net message with no declared fields, so it encodes to zero bytes. Any fields that
 * arrive are kept in the extension object.
 */
using ProtoBuf;
using System;
namespace payment
{
  [Serializable, ProtoContract(Name=@"TencentPayCallBack")]
  public class TencentPayCallBack : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
