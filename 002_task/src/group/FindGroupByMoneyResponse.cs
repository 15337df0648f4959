/*
 * Protobuf reply holding a single MoneyRank for self (field 1) and a repeated list of MoneyRank
 * entries (field 2). MoneyRank is a nested sub-message with a rank, a group name, a level and a
 * long money total, so money is not bounded by int range.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace group
{
  [Serializable, ProtoContract(Name=@"FindGroupByMoneyResponse")]
  public class FindGroupByMoneyResponse : IExtensible
  {
    /// <summary>
    /// Null by default, and null is also the DefaultValue. When self is left unset nothing is
    /// written and the reader gets null, so check it before use.
    /// </summary>
    private MoneyRank _self = null;
    [ProtoMember(1, IsRequired = false, Name=@"self", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public MoneyRank self
    {
      get { return _self; }
      set { _self = value; }
    }
    /// <summary>
    /// Getter-only and never null. Deserialization appends entries in the order they arrive.
    /// </summary>
    private readonly List<MoneyRank> _groups = new List<MoneyRank>();
    [ProtoMember(2, Name=@"groups", DataFormat = DataFormat.Default)]
    public List<MoneyRank> groups
    {
      get { return _groups; }
    }
    [Serializable, ProtoContract(Name=@"MoneyRank")]
    public class MoneyRank : IExtensible
    {
      /// <summary>
      /// Like the other defaults in this class, 0 is omitted on write, so a rank of 0 and a missing
      /// rank read back the same.
      /// </summary>
      private int _rank = default(int);
      [ProtoMember(1, IsRequired = false, Name=@"rank", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int rank
      {
        get { return _rank; }
        set { _rank = value; }
      }
      private string _group_name = string.Empty;
      [ProtoMember(2, IsRequired = false, Name=@"group_name", DataFormat = DataFormat.Default)]
      [DefaultValue("")]
      public string group_name
      {
        get { return _group_name; }
        set { _group_name = value; }
      }
      private int _level = default(int);
      [ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int level
      {
        get { return _level; }
        set { _level = value; }
      }
      /// <summary>
      /// A long written as a varint. Values up to long.MaxValue fit, and negative ones take ten
      /// bytes.
      /// </summary>
      private long _money = default(long);
      [ProtoMember(4, IsRequired = false, Name=@"money", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(long))]
      public long money
      {
        get { return _money; }
        set { _money = value; }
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
