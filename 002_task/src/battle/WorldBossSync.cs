/*
 * Carries one optional long boss_hp_now under tag 1 as a plain varint. A value of 0 is not
 * written, so an empty payload reads back as boss_hp_now 0. A negative value costs ten bytes.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace battle
{
  [Serializable, ProtoContract(Name=@"WorldBossSync")]
  public class WorldBossSync : IExtensible
  {
    private long _boss_hp_now = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"boss_hp_now", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long boss_hp_now
    {
      get { return _boss_hp_now; }
      set { _boss_hp_now = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
