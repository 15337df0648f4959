/*
 * Response with one int, scene_id, under tag 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace crossgate
{
  [Serializable, ProtoContract(Name=@"CrossAttackResponse")]
  public class CrossAttackResponse : IExtensible
  {
    /// <summary>
    /// Omitted when 0, so a missing tag and a scene_id of 0 decode alike; 256 encodes as key 08
    /// followed by 80 02.
    /// </summary>
    private int _scene_id = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"scene_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int scene_id
    {
      get { return _scene_id; }
      set { _scene_id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
