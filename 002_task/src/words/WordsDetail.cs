/*
 * A protobuf-net message grouping a WordsType with a repeated list of WordsInfo messages and a
 * repeated list of ints, as fields 1 to 3; it is the element type of FindWordsResponse's list.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace words
{
  [Serializable, ProtoContract(Name=@"WordsDetail")]
  public class WordsDetail : IExtensible
  {
    /// <summary>
    /// Matches its DefaultValue, so a TAOIST value is not written.
    /// </summary>
    private WordsType _type = WordsType.TAOIST;
    [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(WordsType.TAOIST)]
    public WordsType type
    {
      get { return _type; }
      set { _type = value; }
    }
    private readonly List<WordsInfo> _words_list = new List<WordsInfo>();
    [ProtoMember(2, Name=@"words_list", DataFormat = DataFormat.Default)]
    public List<WordsInfo> words_list
    {
      get { return _words_list; }
    }
    /// <summary>
    /// Unpacked: each int is its own field-3 varint, and an empty list writes no bytes.
    /// </summary>
    private readonly List<int> _stars = new List<int>();
    [ProtoMember(3, Name=@"stars", DataFormat = DataFormat.TwosComplement)]
    public List<int> stars
    {
      get { return _stars; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
