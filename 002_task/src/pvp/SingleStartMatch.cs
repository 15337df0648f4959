/*
 * Sends two flags, match under tag 1 and friendly under tag 2, each left out when false; with both
 * false the message encodes to zero bytes, and with both true it encodes to 0x08 0x01 0x10 0x01.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pvp
{
  [Serializable, ProtoContract(Name=@"SingleStartMatch")]
  public class SingleStartMatch : IExtensible
  {
    private bool _match = default(bool);
    [ProtoMember(1, IsRequired = false, Name=@"match", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool match
    {
      get { return _match; }
      set { _match = value; }
    }
    private bool _friendly = default(bool);
    [ProtoMember(2, IsRequired = false, Name=@"friendly", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool friendly
    {
      get { return _friendly; }
      set { _friendly = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
