/*
 * Reports six int counters, tagged 1 to 6, each a varint that is omitted when 0; a reader fills
 * only the fields present and leaves the rest at 0.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace profile
{
  [Serializable, ProtoContract(Name=@"BattleScoreResponse")]
  public class BattleScoreResponse : IExtensible
  {
    /// <summary>
    /// Tag numbers, not property names, identify fields on the wire, so renaming a property keeps
    /// compatibility while changing or reusing a number breaks it with existing senders.
    /// </summary>
    private int _arrested_rating = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"arrested_rating", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int arrested_rating
    {
      get { return _arrested_rating; }
      set { _arrested_rating = value; }
    }
    private int _pvp_win_times = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"pvp_win_times", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int pvp_win_times
    {
      get { return _pvp_win_times; }
      set { _pvp_win_times = value; }
    }
    /// <summary>
    /// pvp_win_times and pvp_lose_times are stored separately; nothing here relates them or keeps
    /// them consistent.
    /// </summary>
    private int _pvp_lose_times = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"pvp_lose_times", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int pvp_lose_times
    {
      get { return _pvp_lose_times; }
      set { _pvp_lose_times = value; }
    }
    private int _single_pve_stars = default(int);
    [ProtoMember(4, IsRequired = false, Name=@"single_pve_stars", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int single_pve_stars
    {
      get { return _single_pve_stars; }
      set { _single_pve_stars = value; }
    }
    /// <summary>
    /// Under TwosComplement a negative value takes ten bytes, whereas values from 0 to 127 fit in
    /// one byte after the tag.
    /// </summary>
    private int _end_battle_tallest = default(int);
    [ProtoMember(5, IsRequired = false, Name=@"end_battle_tallest", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int end_battle_tallest
    {
      get { return _end_battle_tallest; }
      set { _end_battle_tallest = value; }
    }
    private int _tower_tallest = default(int);
    [ProtoMember(6, IsRequired = false, Name=@"tower_tallest", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int tower_tallest
    {
      get { return _tower_tallest; }
      set { _tower_tallest = value; }
    }
    /// <summary>
    /// extensionObject stays null until the library asks with createIfMissing true, as when an
    /// unknown tag such as 7 arrives.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
