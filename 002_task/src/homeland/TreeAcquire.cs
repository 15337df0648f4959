/*
 * A request with no fields. It serializes to an empty byte sequence and carries meaning only
 * through its message type.
 */
using ProtoBuf;
using System;
namespace homeland
{
  [Serializable, ProtoContract(Name=@"TreeAcquire")]
  public class TreeAcquire : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
