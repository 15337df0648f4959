/*
 * Protobuf-net message with no fields of its own; any tags it reads are kept in its extension
 * store.
 */
using ProtoBuf;
using System;
namespace shared
{
  [Serializable, ProtoContract(Name=@"IlleaglThread")]
  public class IlleaglThread : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
