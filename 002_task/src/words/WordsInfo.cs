/*
 * A protobuf-net message joining an int word_id with a repeated list of Property messages;
 * WordsDetail repeats it in words_list.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace words
{
  [Serializable, ProtoContract(Name=@"WordsInfo")]
  public class WordsInfo : IExtensible
  {
    private int _word_id = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"word_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int word_id
    {
      get { return _word_id; }
      set { _word_id = value; }
    }
    /// <summary>
    /// Never null; deserialization adds each length-prefixed Property under tag 2 to this list, and
    /// an empty one sends nothing.
    /// </summary>
    private readonly List<Property> _property_list = new List<Property>();
    [ProtoMember(2, Name=@"property_list", DataFormat = DataFormat.Default)]
    public List<Property> property_list
    {
      get { return _property_list; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
