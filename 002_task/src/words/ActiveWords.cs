/*
 * A protobuf-net message holding a single WordsType, written as field 1 in varint form.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace words
{
  [Serializable, ProtoContract(Name=@"ActiveWords")]
  public class ActiveWords : IExtensible
  {
    /// <summary>
    /// Must equal the DefaultValue below: a TAOIST value isn't written, and readers get it back
    /// from this initializer.
    /// </summary>
    private WordsType _type = WordsType.TAOIST;
    [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(WordsType.TAOIST)]
    public WordsType type
    {
      get { return _type; }
      set { _type = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
