/*
 * Carries a repeated list of MonsterInfo entries under tag 1 and an int now_floor under tag 2.
 * Each entry pairs a 64-bit id with an int monster_id, an optional lib.Position and an int group,
 * each under its own tag inside the entry. protobuf-net reads the entries into the get-only list
 * in the order they arrive.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pve
{
  [Serializable, ProtoContract(Name=@"CrysisMonsterRefresh")]
  public class CrysisMonsterRefresh : IExtensible
  {
    /// <summary>
    /// Readonly and without a setter, so decoding appends into this instance. An empty list writes
    /// nothing and reads back empty.
    /// </summary>
    private readonly List<MonsterInfo> _list = new List<MonsterInfo>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<MonsterInfo> list
    {
      get { return _list; }
    }
    private int _now_floor = default(int);
    /// <summary>
    /// A floor of 0 equals the default and is not written, so it cannot be told apart from an unset
    /// floor.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name=@"now_floor", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int now_floor
    {
      get { return _now_floor; }
      set { _now_floor = value; }
    }
    /// <summary>
    /// One element of list, encoded as a length-prefixed sub-message under the outer tag 1.
    /// </summary>
    [Serializable, ProtoContract(Name=@"MonsterInfo")]
    public class MonsterInfo : IExtensible
    {
      /// <summary>
      /// id is a long while monster_id is an int. They are separate fields under separate tags and
      /// cannot be swapped without a type change.
      /// </summary>
      private long _id = default(long);
      [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(long))]
      public long id
      {
        get { return _id; }
        set { _id = value; }
      }
      private int _monster_id = default(int);
      [ProtoMember(2, IsRequired = false, Name=@"monster_id", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int monster_id
      {
        get { return _monster_id; }
        set { _monster_id = value; }
      }
      /// <summary>
      /// Null by default and left off the wire while null, so readers must check it before use.
      /// </summary>
      private lib.Position _position = null;
      [ProtoMember(3, IsRequired = false, Name=@"position", DataFormat = DataFormat.Default)]
      [DefaultValue(null)]
      public lib.Position position
      {
        get { return _position; }
        set { _position = value; }
      }
      private int _group = default(int);
      /// <summary>
      /// Negative values are allowed, but with TwosComplement a negative int such as -1 takes ten
      /// bytes, while 1 takes one.
      /// </summary>
      [ProtoMember(4, IsRequired = false, Name=@"group", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int group
      {
        get { return _group; }
        set { _group = value; }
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
