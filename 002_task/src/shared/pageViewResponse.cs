/*
 * Protobuf-net message with no declared fields; it carries only tags retained in its extension
 * store.
 */
using ProtoBuf;
using System;
namespace shared
{
  [Serializable, ProtoContract(Name=@"PageViewResponse")]
  public class PageViewResponse : IExtensible
  {
    public PageViewResponse() {}
    
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
