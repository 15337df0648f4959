/*
 * Returns a match flag and an average match time; false and 0 are both left out, so an empty
 * payload decodes as match false and time 0.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pvp
{
  [Serializable, ProtoContract(Name=@"SingleStartMatchResponse")]
  public class SingleStartMatchResponse : IExtensible
  {
    private bool _match = default(bool);
    [ProtoMember(1, IsRequired = false, Name=@"match", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool match
    {
      get { return _match; }
      set { _match = value; }
    }
    /// <summary>
    /// This type fixes no unit for the time; the int is passed through exactly as sent, and a
    /// negative value would take ten bytes as a two's-complement varint.
    /// </summary>
    private int _average_match_time = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"average_match_time", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int average_match_time
    {
      get { return _average_match_time; }
      set { _average_match_time = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
