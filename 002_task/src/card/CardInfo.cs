/*
 * Describes one card record with six fields tagged 1 to 6: a long id; ints card_id, level,
 * level_exp and power_exp; and a bool is_use. id and card_id are separate values, one a long and
 * one an int. Each field equal to its default is omitted. An instance whose level, level_exp,
 * power_exp and is_use are all defaults therefore writes only tags 1 and 2.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace card
{
  [Serializable, ProtoContract(Name=@"CardInfo")]
  public class CardInfo : IExtensible
  {
    private long _id = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _card_id = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"card_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int card_id
    {
      get { return _card_id; }
      set { _card_id = value; }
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
    /// level_exp and power_exp are plain ints. Nothing here ties level_exp to level, so any
    /// combination round-trips as sent.
    /// </summary>
    private int _level_exp = default(int);
    [ProtoMember(4, IsRequired = false, Name=@"level_exp", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int level_exp
    {
      get { return _level_exp; }
      set { _level_exp = value; }
    }
    private int _power_exp = default(int);
    [ProtoMember(5, IsRequired = false, Name=@"power_exp", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int power_exp
    {
      get { return _power_exp; }
      set { _power_exp = value; }
    }
    /// <summary>
    /// False is not written, so a reader that finds no tag 6 gets false.
    /// </summary>
    private bool _is_use = default(bool);
    [ProtoMember(6, IsRequired = false, Name=@"is_use", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool is_use
    {
      get { return _is_use; }
      set { _is_use = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
