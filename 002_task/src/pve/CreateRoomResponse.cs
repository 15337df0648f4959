/*
 * Returns a 64-bit room_id, an int map_id, an int label and a nested RoleInfo message as fields 1
 * to 4. The scalars are omitted when 0, and role_info is written as a length-prefixed sub-message
 * only when it is not null.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pve
{
  [Serializable, ProtoContract(Name=@"CreateRoomResponse")]
  public class CreateRoomResponse : IExtensible
  {
    private long _room_id = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"room_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long room_id
    {
      get { return _room_id; }
      set { _room_id = value; }
    }
    private int _map_id = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"map_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int map_id
    {
      get { return _map_id; }
      set { _map_id = value; }
    }
    /// <summary>
    /// label is an int varint and is not transmitted when 0.
    /// </summary>
    private int _label = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"label", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int label
    {
      get { return _label; }
      set { _label = value; }
    }
    /// <summary>
    /// role_info starts as null and stays null when the field is absent, so readers must check it
    /// before use.
    /// </summary>
    private RoleInfo _role_info = null;
    [ProtoMember(4, IsRequired = false, Name=@"role_info", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public RoleInfo role_info
    {
      get { return _role_info; }
      set { _role_info = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
