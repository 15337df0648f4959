/*
 * Protobuf-net message with no declared fields; the only data it carries is whatever unknown tags
 * its extension store holds.
 */
using ProtoBuf;
using System;
namespace shared
{
  [Serializable, ProtoContract(Name=@"FeedbackResponse")]
  public class FeedbackResponse : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
