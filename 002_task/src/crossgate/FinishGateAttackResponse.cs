/*
 * Reply with a single bool, win, in field 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace crossgate
{
  [Serializable, ProtoContract(Name=@"FinishGateAttackResponse")]
  public class FinishGateAttackResponse : IExtensible
  {
    /// <summary>
    /// False is the declared default, so a false result is omitted on the wire, and a reader that
    /// finds no field 1 also gets false.
    /// </summary>
    private bool _win = default(bool);
    [ProtoMember(1, IsRequired = false, Name=@"win", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool win
    {
      get { return _win; }
      set { _win = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
