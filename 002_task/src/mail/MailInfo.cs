/*
 * Encodes one mail as a protobuf message under tags 1 to 7: a 64-bit id, title and content
 * strings, a State, two ints time and remain_time, and a repeated list of lib.Item attachments.
 * Scalars equal to their defaults are skipped on write and restored from their initializers on
 * read. The items list is never null, and each Item is written as its own nested entry.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace mail
{
  [Serializable, ProtoContract(Name=@"MailInfo")]
  public class MailInfo : IExtensible
  {
    private long _id = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// Strings start empty rather than null, so a mail read without tag 2 or 3 still has usable
    /// text.
    /// </summary>
    private string _title = string.Empty;
    [ProtoMember(2, IsRequired = false, Name=@"title", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string title
    {
      get { return _title; }
      set { _title = value; }
    }
    private string _content = string.Empty;
    [ProtoMember(3, IsRequired = false, Name=@"content", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string content
    {
      get { return _content; }
      set { _content = value; }
    }
    /// <summary>
    /// A missing tag 4 decodes as State.CLOSE, so a CLOSE mail never sends its state explicitly.
    /// </summary>
    private State _state = State.CLOSE;
    [ProtoMember(4, IsRequired = false, Name=@"state", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(State.CLOSE)]
    public State state
    {
      get { return _state; }
      set { _state = value; }
    }
    private int _time = default(int);
    [ProtoMember(5, IsRequired = false, Name=@"time", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int time
    {
      get { return _time; }
      set { _time = value; }
    }
    private int _remain_time = default(int);
    [ProtoMember(6, IsRequired = false, Name=@"remain_time", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int remain_time
    {
      get { return _remain_time; }
      set { _remain_time = value; }
    }
    /// <summary>
    /// Attachments use lib.Item, so any change to that type's tags changes how mail attachments
    /// decode.
    /// </summary>
    private readonly List<lib.Item> _items = new List<lib.Item>();
    [ProtoMember(7, Name=@"items", DataFormat = DataFormat.Default)]
    public List<lib.Item> items
    {
      get { return _items; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
