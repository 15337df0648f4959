/*
 * Holds one optional bool diamond under tag 1. An instance with diamond set to false writes zero
 * bytes, and a reader given an empty payload gets false.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace battle
{
  [Serializable, ProtoContract(Name=@"WorldBossRevive")]
  public class WorldBossRevive : IExtensible
  {
    private bool _diamond = default(bool);
    [ProtoMember(1, IsRequired = false, Name=@"diamond", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool diamond
    {
      get { return _diamond; }
      set { _diamond = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
