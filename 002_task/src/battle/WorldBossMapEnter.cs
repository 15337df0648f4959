/*
 * Declares a field-less protobuf-net message that serializes to zero bytes. It keeps any unknown
 * fields it reads in the extension object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace battle
{
  [Serializable, ProtoContract(Name=@"WorldBossMapEnter")]
  public class WorldBossMapEnter : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
