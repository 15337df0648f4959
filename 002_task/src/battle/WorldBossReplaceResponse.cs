/*
 * Holds one optional bool killed under tag 1. False equals the default and is not written, while
 * true encodes as key byte 0x08 followed by varint 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace battle
{
  [Serializable, ProtoContract(Name=@"WorldBossReplaceResponse")]
  public class WorldBossReplaceResponse : IExtensible
  {
    private bool _killed = default(bool);
    [ProtoMember(1, IsRequired = false, Name=@"killed", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool killed
    {
      get { return _killed; }
      set { _killed = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
