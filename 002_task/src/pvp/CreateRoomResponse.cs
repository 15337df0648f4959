/*
 * A protobuf message with a 64-bit room_id in field 1, an int league_level in field 2 and a nested
 * RoleInfo message in field 3. The scalars are plain varints and are omitted when zero. The
 * RoleInfo reference defaults to null.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pvp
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
    private int _league_level = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"league_level", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int league_level
    {
      get { return _league_level; }
      set { _league_level = value; }
    }
    private RoleInfo _role_info = null;
    [ProtoMember(3, IsRequired = false, Name=@"role_info", DataFormat = DataFormat.Default)]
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
