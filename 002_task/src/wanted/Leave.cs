/*
 * An empty protobuf message; the type alone carries the meaning and it encodes to zero bytes.
 */
using ProtoBuf;
using System;
namespace wanted
{
  [Serializable, ProtoContract(Name=@"Leave")]
  public class Leave : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
