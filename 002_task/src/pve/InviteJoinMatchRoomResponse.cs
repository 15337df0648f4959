/*
 * Returns an int map_id, an int label and a RoleInfo sub-message under tags 1 to 3.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pve
{
  [Serializable, ProtoContract(Name=@"InviteJoinMatchRoomResponse")]
  public class InviteJoinMatchRoomResponse : IExtensible
  {
    private int _map_id = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"map_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int map_id
    {
      get { return _map_id; }
      set { _map_id = value; }
    }
    private int _label = default(int);
    /// <summary>
    /// An int label, the same type as in InviteJoinMatchRoom and JoinMatchRoom. A value of 0 is not
    /// written.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name=@"label", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int label
    {
      get { return _label; }
      set { _label = value; }
    }
    /// <summary>
    /// Null by default and not written while null, so readers must check it before reading its
    /// contents.
    /// </summary>
    private RoleInfo _role = null;
    [ProtoMember(3, IsRequired = false, Name=@"role", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public RoleInfo role
    {
      get { return _role; }
      set { _role = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
