/*
 * Fieldless protobuf message that encodes to zero bytes. Any unknown fields a peer sends are kept
 * and written back out.
 */
using ProtoBuf;
using System;
namespace payment
{
  [Serializable, ProtoContract(Name=@"GetFirstRechargeReward")]
  public class GetFirstRechargeReward : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
