/*
 * Carries one skill use by an actor, with its rotation and a list of per-target results. Each Info
 * entry pairs an affected actor with a damage value and two flags, so this list is the only place
 * per-target outcomes travel. Info is nested, so its protobuf name is scoped inside this message.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace raid
{
  [Serializable, ProtoContract(Name=@"AttackHurtBroadcast")]
  public class AttackHurtBroadcast : IExtensible
  {
    private lib.Actor _actor = null;
    [ProtoMember(1, IsRequired = false, Name=@"actor", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public lib.Actor actor
    {
      get { return _actor; }
      set { _actor = value; }
    }
    private int _skill_id = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"skill_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int skill_id
    {
      get { return _skill_id; }
      set { _skill_id = value; }
    }
    private lib.Rotation _rotation = null;
    [ProtoMember(3, IsRequired = false, Name=@"rotation", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public lib.Rotation rotation
    {
      get { return _rotation; }
      set { _rotation = value; }
    }
    /// <summary>
    /// Entries are written in list order as length-prefixed Info submessages under tag 4; decoding
    /// appends to this readonly list rather than replacing it.
    /// </summary>
    private readonly List<Info> _list = new List<Info>();
    [ProtoMember(4, Name=@"list", DataFormat = DataFormat.Default)]
    public List<Info> list
    {
      get { return _list; }
    }
    [Serializable, ProtoContract(Name=@"Info")]
    public class Info : IExtensible
    {
      private lib.Actor _actor = null;
      [ProtoMember(1, IsRequired = false, Name=@"actor", DataFormat = DataFormat.Default)]
      [DefaultValue(null)]
      public lib.Actor actor
      {
        get { return _actor; }
        set { _actor = value; }
      }
      /// <summary>
      /// damage is an int varint left out at 0; nothing here stops a negative value, which would
      /// take ten bytes.
      /// </summary>
      private int _damage = default(int);
      [ProtoMember(2, IsRequired = false, Name=@"damage", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int damage
      {
        get { return _damage; }
        set { _damage = value; }
      }
      /// <summary>
      /// miss and cri are separate flags that default to false and are written only when true, so
      /// this type also allows an entry with both set.
      /// </summary>
      private bool _miss = default(bool);
      [ProtoMember(3, IsRequired = false, Name=@"miss", DataFormat = DataFormat.Default)]
      [DefaultValue(default(bool))]
      public bool miss
      {
        get { return _miss; }
        set { _miss = value; }
      }
      private bool _cri = default(bool);
      [ProtoMember(4, IsRequired = false, Name=@"cri", DataFormat = DataFormat.Default)]
      [DefaultValue(default(bool))]
      public bool cri
      {
        get { return _cri; }
        set { _cri = value; }
      }
      /// <summary>
      /// Each Info has its own extension object, separate from the one belonging to the outer
      /// message.
      /// </summary>
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
