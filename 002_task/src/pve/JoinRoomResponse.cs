/*
 * Returns a 64-bit room_id, an int map_id and a repeated RoleInfo list under tags 1 to 3.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pve
{
  [Serializable, ProtoContract(Name=@"JoinRoomResponse")]
  public class JoinRoomResponse : IExtensible
  {
    private long _room_id = default(long);
    /// <summary>
    /// Both room_id and map_id are varints that are omitted when 0.
    /// </summary>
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
    /// A get-only list filled in place on read. An empty list writes nothing and comes back empty,
    /// never null.
    /// </summary>
    private readonly List<RoleInfo> _list = new List<RoleInfo>();
    [ProtoMember(3, Name=@"list", DataFormat = DataFormat.Default)]
    public List<RoleInfo> list
    {
      get { return _list; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
