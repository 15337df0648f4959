/*
 * A protobuf-net message with no fields; only unknown fields, kept in the extension object, can
 * travel in it.
 */
using ProtoBuf;
using System;
namespace words
{
  [Serializable, ProtoContract(Name=@"FindDiligence")]
  public class FindDiligence : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
