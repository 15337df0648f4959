/*
 * Protobuf message with no declared fields; any fields it receives are kept in its extension store
 * and written back out on reserialize.
 */
using ProtoBuf;
using System;
namespace gift
{
  [Serializable, ProtoContract(Name=@"ActivityOpenResponse")]
  public class ActivityOpenResponse : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
