/*
 * Returns a repeated list of Info entries under tag 1. Each entry holds a room_id, name,
 * floor_max, player_num and label under tags 1 to 5. The same Info type is the result of
 * CrysisSearchResponse, so one room description serves both the list and the search reply.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pve
{
  [Serializable, ProtoContract(Name=@"CrysisRoomListResponse")]
  public class CrysisRoomListResponse : IExtensible
  {
    /// <summary>
    /// Filled in place on read; entries keep the order they arrived in. An empty list writes
    /// nothing.
    /// </summary>
    private readonly List<Info> _list = new List<Info>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<Info> list
    {
      get { return _list; }
    }
    /// <summary>
    /// Shared with CrysisSearchResponse.result, so changing a field or tag here changes both
    /// messages on the wire.
    /// </summary>
    [Serializable, ProtoContract(Name=@"Info")]
    public class Info : IExtensible
    {
      private long _room_id = default(long);
      [ProtoMember(1, IsRequired = false, Name=@"room_id", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(long))]
      public long room_id
      {
        get { return _room_id; }
        set { _room_id = value; }
      }
      /// <summary>
      /// Starts as an empty string rather than null. An empty name is not written.
      /// </summary>
      private string _name = "";
      [ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
      [DefaultValue("")]
      public string name
      {
        get { return _name; }
        set { _name = value; }
      }
      private int _floor_max = default(int);
      /// <summary>
      /// floor_max and player_num are ints, each omitted when 0.
      /// </summary>
      [ProtoMember(3, IsRequired = false, Name=@"floor_max", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int floor_max
      {
        get { return _floor_max; }
        set { _floor_max = value; }
      }
      private int _player_num = default(int);
      [ProtoMember(4, IsRequired = false, Name=@"player_num", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int player_num
      {
        get { return _player_num; }
        set { _player_num = value; }
      }
      private string _label = "";
      /// <summary>
      /// label here is a string, the same type as in CrysisJoinRoom and CrysisQuickJoinResponse.
      /// </summary>
      [ProtoMember(5, IsRequired = false, Name=@"label", DataFormat = DataFormat.Default)]
      [DefaultValue("")]
      public string label
      {
        get { return _label; }
        set { _label = value; }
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
