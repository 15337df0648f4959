/*
 * Response with three optional numbers: a long id under tag 1, and ints card_id and exp under tags
 * 2 and 3. Each is skipped when zero.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace card
{
  [Serializable, ProtoContract(Name=@"PowerUpResponse")]
  public class PowerUpResponse : IExtensible
  {
    /// <summary>
    /// As a long, this can carry values above 2147483647; its varint key byte is 08.
    /// </summary>
    private long _id = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// Kept as an int while id is a long. Changing the type of either changes which values fit, but
    /// not the wire key.
    /// </summary>
    private int _card_id = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"card_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int card_id
    {
      get { return _card_id; }
      set { _card_id = value; }
    }
    /// <summary>
    /// An exp of 0 and a missing tag 3 decode identically.
    /// </summary>
    private int _exp = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"exp", DataFormat = DataFormat.TwosComplement)]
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
