/*
 * A protobuf-net message with a win flag, old and new ranking, two reward amounts, and a target
 * career and name. Every field is optional and omitted at its default, so a message with win
 * false, all ints 0 and an empty name encodes to zero bytes.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace wanted
{
  [Serializable, ProtoContract(Name=@"FinishResponse")]
  public class FinishResponse : IExtensible
  {
    private bool _win = default(bool);
    /// <summary>
    /// Only true is written; false decodes from the missing tag.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"win", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool win
    {
      get { return _win; }
      set { _win = value; }
    }
    private int _old_ranking = default(int);
    /// <summary>
    /// Both rankings are independent ints, and the class does not compute a change; for old 12 and
    /// new 9, the difference of 3 is left to the caller.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name=@"old_ranking", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int old_ranking
    {
      get { return _old_ranking; }
      set { _old_ranking = value; }
    }
    private int _new_ranking = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"new_ranking", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int new_ranking
    {
      get { return _new_ranking; }
      set { _new_ranking = value; }
    }
    private int _reward_gold = default(int);
    /// <summary>
    /// Rewards of 0 are skipped, so a reward of 0 and no reward look the same on the wire.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name=@"reward_gold", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int reward_gold
    {
      get { return _reward_gold; }
      set { _reward_gold = value; }
    }
    private int _reward_denounce = default(int);
    [ProtoMember(5, IsRequired = false, Name=@"reward_denounce", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int reward_denounce
    {
      get { return _reward_denounce; }
      set { _reward_denounce = value; }
    }
    private int _target_career = default(int);
    [ProtoMember(6, IsRequired = false, Name=@"target_career", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int target_career
    {
      get { return _target_career; }
      set { _target_career = value; }
    }
    private string _target_name = string.Empty;
    /// <summary>
    /// Starts as string.Empty, which matches DefaultValue(""), so an empty name is not sent; a null
    /// assignment is also left out.
    /// </summary>
    [ProtoMember(7, IsRequired = false, Name=@"target_name", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string target_name
    {
      get { return _target_name; }
      set { _target_name = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
