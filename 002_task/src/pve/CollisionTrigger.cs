/*
 * Carries a single int trigger_id as varint field 1; 0 equals the DefaultValue, so it is left off
 * the wire and reads back as 0.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pve
{
  [Serializable, ProtoContract(Name=@"CollisionTrigger")]
  public class CollisionTrigger : IExtensible
  {
    private int _trigger_id = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"trigger_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int trigger_id
    {
      get { return _trigger_id; }
      set { _trigger_id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
