/*
 * Carries a repeated list of RoomData entries, each holding a long room_id, a long role_id and an
 * int type. The outer message writes every entry under tag 1 as a separate length-prefixed
 * submessage. The nested RoomData numbers its own fields 1 to 3, independently of the outer tag.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace battle
{
  [Serializable, ProtoContract(Name=@"PveMatchRoomList")]
  public class PveMatchRoomList : IExtensible
  {
    /// <summary>
    /// The list is readonly and has only a getter, so deserialization appends decoded entries to it
    /// rather than replacing it. Merging into a reused instance adds to the entries already there,
    /// and entries keep their wire order.
    /// </summary>
    private readonly List<RoomData> _list = new List<RoomData>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<RoomData> list
    {
      get { return _list; }
    }
    [Serializable, ProtoContract(Name=@"RoomData")]
    public class RoomData : IExtensible
    {
      private long _room_id = default(long);
      [ProtoMember(1, IsRequired = false, Name=@"room_id", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(long))]
      public long room_id
      {
        get { return _room_id; }
        set { _room_id = value; }
      }
      private long _role_id = default(long);
      [ProtoMember(2, IsRequired = false, Name=@"role_id", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(long))]
      public long role_id
      {
        get { return _role_id; }
        set { _role_id = value; }
      }
      private int _type = default(int);
      [ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int type
      {
        get { return _type; }
        set { _type = value; }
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
