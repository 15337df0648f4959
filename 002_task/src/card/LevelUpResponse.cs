/*
 * Response holding two ints, level under tag 1 and exp under tag 2; each is left out of the bytes
 * when zero.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace card
{
  [Serializable, ProtoContract(Name=@"LevelUpResponse")]
  public class LevelUpResponse : IExtensible
  {
    /// <summary>
    /// With TwosComplement a negative value is sign-extended to ten bytes, while 300 takes two
    /// bytes (AC 02).
    /// </summary>
    private int _level = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// Decoding a message without tag 2 leaves exp at its initializer, 0.
    /// </summary>
    private int _exp = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"exp", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
