/*
 * An empty protobuf message with no fields. Unknown fields read from the wire are kept in the
 * extension object, so they survive when the message is written again.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pvp
{
  [Serializable, ProtoContract(Name=@"ChaosPage")]
  public class ChaosPage : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
