/*
 * A protobuf-net message with no fields, so it serializes to zero bytes; any unknown fields it
 * reads are kept in extensionObject.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace announcement
{
  [Serializable, ProtoContract(Name=@"GetAnnouncement")]
  public class GetAnnouncement : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
