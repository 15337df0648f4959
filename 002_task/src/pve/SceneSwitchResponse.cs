/*
 * Response carrying one optional scene id at tag 1. The id is encoded as a varint and omitted when
 * 0, so a reader cannot tell 0 from unset.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pve
{
  [Serializable, ProtoContract(Name=@"SceneSwitchResponse")]
  public class SceneSwitchResponse : IExtensible
  {
    /// <summary>
    /// A negative id would encode as a ten-byte varint.
    /// </summary>
    private int _new_scene_id = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"new_scene_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int new_scene_id
    {
      get { return _new_scene_id; }
      set { _new_scene_id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
