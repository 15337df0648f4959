/*
 * A protobuf-net message pairing a WordsType (field 1) with an int stars (field 2), both sent as
 * varints.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace words
{
  [Serializable, ProtoContract(Name=@"ReceiveStars")]
  public class ReceiveStars : IExtensible
  {
    /// <summary>
    /// TAOIST is both the initializer and the DefaultValue, so a TAOIST type is never sent and a
    /// reader falls back to this value.
    /// </summary>
    private WordsType _type = WordsType.TAOIST;
    [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(WordsType.TAOIST)]
    public WordsType type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Zero stars is not written.
    /// </summary>
    private int _stars = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"stars", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int stars
    {
      get { return _stars; }
      set { _stars = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
