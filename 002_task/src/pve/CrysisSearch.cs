/*
 * Sends one 64-bit room_id under tag 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pve
{
  [Serializable, ProtoContract(Name=@"CrysisSearch")]
  public class CrysisSearch : IExtensible
  {
    private long _room_id = default(long);
    /// <summary>
    /// A room_id of 0 matches the default and is not written, so the receiver reads 0 either way.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"room_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long room_id
    {
      get { return _room_id; }
      set { _room_id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
