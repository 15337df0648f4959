/*
 * Carries a BanquetsType type under tag 1, an int number under tag 2 and a bool is_gold under tag
 * 3, all as optional varints.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace card
{
  [Serializable, ProtoContract(Name=@"Banquets")]
  public class Banquets : IExtensible
  {
    /// <summary>
    /// Starts at BanquetsType.ORDINARY, the same value DefaultValue names. ORDINARY is therefore
    /// not written, and an absent tag 1 reads back as ORDINARY.
    /// </summary>
    private BanquetsType _type = BanquetsType.ORDINARY;
    [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(BanquetsType.ORDINARY)]
    public BanquetsType type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _number = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"number", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int number
    {
      get { return _number; }
      set { _number = value; }
    }
    /// <summary>
    /// False is left off the wire, and true encodes as varint 1.
    /// </summary>
    private bool _is_gold = default(bool);
    [ProtoMember(3, IsRequired = false, Name=@"is_gold", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool is_gold
    {
      get { return _is_gold; }
      set { _is_gold = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
