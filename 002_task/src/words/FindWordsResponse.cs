/*
 * A protobuf-net message holding an int free_times (field 1) and a repeated list of WordsDetail
 * messages (field 2).
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace words
{
  [Serializable, ProtoContract(Name=@"FindWordsResponse")]
  public class FindWordsResponse : IExtensible
  {
    /// <summary>
    /// A zero free_times is omitted, so absent and zero read the same.
    /// </summary>
    private int _free_times = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"free_times", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int free_times
    {
      get { return _free_times; }
      set { _free_times = value; }
    }
    /// <summary>
    /// Get-only and created empty, so it is never null; each WordsDetail is written length-prefixed
    /// under tag 2.
    /// </summary>
    private readonly List<WordsDetail> _list = new List<WordsDetail>();
    [ProtoMember(2, Name=@"list", DataFormat = DataFormat.Default)]
    public List<WordsDetail> list
    {
      get { return _list; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
