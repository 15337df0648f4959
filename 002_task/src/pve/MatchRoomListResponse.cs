/*
 * Response listing entries, each an Info message carrying two ints and a nested list of RoleInfo.
 * Lists are read-only properties that the serializer appends into, so they are never null.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pve
{
  [Serializable, ProtoContract(Name=@"MatchRoomListResponse")]
  public class MatchRoomListResponse : IExtensible
  {
    /// <summary>
    /// Each element is written as a separate length-prefixed message under tag 1. An empty list
    /// produces no bytes.
    /// </summary>
    private readonly List<Info> _list = new List<Info>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<Info> list
    {
      get { return _list; }
    }
    /// <summary>
    /// Distinct from RoomListResponse.Info despite the shared name. Here label is an int and there
    /// is no room id.
    /// </summary>
    [Serializable, ProtoContract(Name=@"Info")]
    public class Info : IExtensible
    {
      private int _label = default(int);
      [ProtoMember(1, IsRequired = false, Name=@"label", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int label
      {
        get { return _label; }
        set { _label = value; }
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
      /// Uses the shared RoleInfo type, whose first five fields are marked required and are written
      /// even when zero.
      /// </summary>
      private readonly List<RoleInfo> _roles = new List<RoleInfo>();
      [ProtoMember(3, Name=@"roles", DataFormat = DataFormat.Default)]
      public List<RoleInfo> roles
      {
        get { return _roles; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
