/*
 * A protobuf message with a repeated list of nested Ranking entries in field 1 and a single
 * optional Ranking named self in field 2. Both use the same nested type, so each entry and self
 * are encoded identically as length-prefixed sub-messages. The list is get-only and filled in
 * place. self stays null unless field 2 is present.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pvp
{
  [Serializable, ProtoContract(Name=@"ContestRankingResponse")]
  public class ContestRankingResponse : IExtensible
  {
    /// <summary>
    /// protobuf-net appends to this existing list when reading, so clear it before deserializing
    /// into a reused instance.
    /// </summary>
    private readonly List<Ranking> _rankings = new List<Ranking>();
    [ProtoMember(1, Name=@"rankings", DataFormat = DataFormat.Default)]
    public List<Ranking> rankings
    {
      get { return _rankings; }
    }
    /// <summary>
    /// Defaults to null and is not written while null. After deserialization it is null whenever
    /// the sender omitted field 2, so readers must check it before use.
    /// </summary>
    private Ranking _self = null;
    [ProtoMember(2, IsRequired = false, Name=@"self", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public Ranking self
    {
      get { return _self; }
      set { _self = value; }
    }
    /// <summary>
    /// This nested Ranking is a different type from ChaosPageResponse.Ranking even though both
    /// share the contract name Ranking. Its fields are ints numbered 1 to 5, and a zero or empty
    /// nickname is left off the wire.
    /// </summary>
    [Serializable, ProtoContract(Name=@"Ranking")]
    public class Ranking : IExtensible
    {
      private int _ranking = default(int);
      [ProtoMember(1, IsRequired = false, Name=@"ranking", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int ranking
      {
        get { return _ranking; }
        set { _ranking = value; }
      }
      private string _nickname = "";
      [ProtoMember(2, IsRequired = false, Name=@"nickname", DataFormat = DataFormat.Default)]
      [DefaultValue("")]
      public string nickname
      {
        get { return _nickname; }
        set { _nickname = value; }
      }
      private int _score = default(int);
      [ProtoMember(3, IsRequired = false, Name=@"score", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int score
      {
        get { return _score; }
        set { _score = value; }
      }
      private int _win = default(int);
      [ProtoMember(4, IsRequired = false, Name=@"win", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int win
      {
        get { return _win; }
        set { _win = value; }
      }
      private int _all = default(int);
      [ProtoMember(5, IsRequired = false, Name=@"all", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int all
      {
        get { return _all; }
        set { _all = value; }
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
