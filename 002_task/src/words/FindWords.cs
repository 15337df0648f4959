/*
 * A protobuf-net message that declares no fields and keeps unknown ones in its extension object.
 */
using ProtoBuf;
using System;
namespace words
{
  [Serializable, ProtoContract(Name=@"FindWords")]
  public class FindWords : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
