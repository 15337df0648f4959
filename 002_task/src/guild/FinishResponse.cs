/*
 * Defines a protobuf reply with a bool win and a repeated list of lib.Item rewards; a false win is
 * omitted, and rewards are appended one per occurrence of field 2.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace guild
{
  [Serializable, ProtoContract(Name=@"FinishResponse")]
  public class FinishResponse : IExtensible
  {
    private bool _win = default(bool);
    [ProtoMember(1, IsRequired = false, Name=@"win", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool win
    {
      get { return _win; }
      set { _win = value; }
    }
    /// <summary>
    /// Get-only, so decoding fills this list in place; when it holds no entries, nothing is written
    /// for field 2.
    /// </summary>
    private readonly List<lib.Item> _reward = new List<lib.Item>();
    [ProtoMember(2, Name=@"reward", DataFormat = DataFormat.Default)]
    public List<lib.Item> reward
    {
      get { return _reward; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
