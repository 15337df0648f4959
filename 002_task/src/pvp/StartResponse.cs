/*
 * Gives a scene id under tag 1 and a mode under tag 2; a scene id of 0 is left out, and the mode
 * is written as its enum number.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pvp
{
  [Serializable, ProtoContract(Name=@"StartResponse")]
  public class StartResponse : IExtensible
  {
    private int _scene_id = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"scene_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int scene_id
    {
      get { return _scene_id; }
      set { _scene_id = value; }
    }
    /// <summary>
    /// The default is Mode.Live, not the enum's zero value, so Live is never written, and a message
    /// without tag 2 reads back as Live.
    /// </summary>
    private Mode _mode = Mode.Live;
    [ProtoMember(2, IsRequired = false, Name=@"mode", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(Mode.Live)]
    public Mode mode
    {
      get { return _mode; }
      set { _mode = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
