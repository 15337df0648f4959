/*
 * Response bundling three repeated message lists (RankInfo, HurtInfo, PetInfo) with the ints boss,
 * attack_number and time, plus a single optional RankInfo named self. The lists are getter-only
 * and never null. Scalar fields are dropped from the bytes when zero, and self is dropped when
 * null.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace challengelimit
{
  [Serializable, ProtoContract(Name=@"EnterLimitResponse")]
  public class EnterLimitResponse : IExtensible
  {
    /// <summary>
    /// Each RankInfo is written as its own length-delimited entry with key 0A, and list order is
    /// kept.
    /// </summary>
    private readonly List<RankInfo> _infos = new List<RankInfo>();
    [ProtoMember(1, Name=@"infos", DataFormat = DataFormat.Default)]
    public List<RankInfo> infos
    {
      get { return _infos; }
    }
    /// <summary>
    /// HurtInfo entries go under key 12, separately from infos; the two lists are decoded
    /// independently.
    /// </summary>
    private readonly List<HurtInfo> _hurts = new List<HurtInfo>();
    [ProtoMember(2, Name=@"hurts", DataFormat = DataFormat.Default)]
    public List<HurtInfo> hurts
    {
      get { return _hurts; }
    }
    /// <summary>
    /// PetInfo entries go under key 1A; an empty list adds no bytes.
    /// </summary>
    private readonly List<PetInfo> _pets = new List<PetInfo>();
    [ProtoMember(3, Name=@"pets", DataFormat = DataFormat.Default)]
    public List<PetInfo> pets
    {
      get { return _pets; }
    }
    /// <summary>
    /// A boss, attack_number or time of 0 cannot be told apart from an absent field.
    /// </summary>
    private int _boss = default(int);
    [ProtoMember(4, IsRequired = false, Name=@"boss", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int boss
    {
      get { return _boss; }
      set { _boss = value; }
    }
    private int _attack_number = default(int);
    [ProtoMember(5, IsRequired = false, Name=@"attack_number", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int attack_number
    {
      get { return _attack_number; }
      set { _attack_number = value; }
    }
    private int _time = default(int);
    [ProtoMember(6, IsRequired = false, Name=@"time", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int time
    {
      get { return _time; }
      set { _time = value; }
    }
    /// <summary>
    /// Null by default and skipped when null, so a decoded message without tag 7 leaves self null;
    /// check it before reading its rank or hurt. Unlike infos, this is a single RankInfo, sent with
    /// key 3A.
    /// </summary>
    private RankInfo _self = null;
    [ProtoMember(7, IsRequired = false, Name=@"self", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public RankInfo self
    {
      get { return _self; }
      set { _self = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
