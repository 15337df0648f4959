/*
 * An empty protobuf message that carries no fields. Its extension object keeps any unknown fields
 * read from the wire, so they survive when the message is written again.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pvp
{
  [Serializable, ProtoContract(Name=@"ChaosLeave")]
  public class ChaosLeave : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
