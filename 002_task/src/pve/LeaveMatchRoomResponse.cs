/*
 * Returns one bool master_leave under tag 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pve
{
  [Serializable, ProtoContract(Name=@"LeaveMatchRoomResponse")]
  public class LeaveMatchRoomResponse : IExtensible
  {
    private bool _master_leave = default(bool);
    /// <summary>
    /// false is the default and is not written, so "false" and a missing field decode identically.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"master_leave", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool master_leave
    {
      get { return _master_leave; }
      set { _master_leave = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
