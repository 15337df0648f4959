/*
 * Describes a message holding a repeated list of RewardInfo entries plus a long damage, an int
 * percent and an int ranking. Each RewardInfo pairs an int type with an optional lib.Item
 * submessage. The nested type numbers its fields from 1 on its own, separately from the outer
 * tags.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace battle
{
  [Serializable, ProtoContract(Name=@"WorldBossClearing")]
  public class WorldBossClearing : IExtensible
  {
    /// <summary>
    /// Entries are written under tag 1 as separate length-prefixed submessages in list order, and
    /// decoding appends them in that same order.
    /// </summary>
    private readonly List<RewardInfo> _rewards = new List<RewardInfo>();
    [ProtoMember(1, Name=@"rewards", DataFormat = DataFormat.Default)]
    public List<RewardInfo> rewards
    {
      get { return _rewards; }
    }
    private long _damage = default(long);
    [ProtoMember(2, IsRequired = false, Name=@"damage", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long damage
    {
      get { return _damage; }
      set { _damage = value; }
    }
    /// <summary>
    /// No range check is applied here. Any int value, negative ones included, round-trips
    /// unchanged, and a negative value costs ten varint bytes.
    /// </summary>
    private int _percent = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"percent", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int percent
    {
      get { return _percent; }
      set { _percent = value; }
    }
    private int _ranking = default(int);
    [ProtoMember(4, IsRequired = false, Name=@"ranking", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int ranking
    {
      get { return _ranking; }
      set { _ranking = value; }
    }
    [Serializable, ProtoContract(Name=@"RewardInfo")]
    public class RewardInfo : IExtensible
    {
      private int _type = default(int);
      [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int type
      {
        get { return _type; }
        set { _type = value; }
      }
      /// <summary>
      /// Defaults to null, which is not written. A RewardInfo without tag 2 reads back with item as
      /// null, so readers need a null check before using it.
      /// </summary>
      private lib.Item _item = null;
      [ProtoMember(2, IsRequired = false, Name=@"item", DataFormat = DataFormat.Default)]
      [DefaultValue(null)]
      public lib.Item item
      {
        get { return _item; }
        set { _item = value; }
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
