/*
 * Reply carrying a repeated list of lib.IdNumberVo entries in field 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace crossgate
{
  [Serializable, ProtoContract(Name=@"ReceiveGateResponse")]
  public class ReceiveGateResponse : IExtensible
  {
    /// <summary>
    /// The list is created once and never reassigned; decoding adds entries to it, so an empty list
    /// on the wire leaves it empty, never null.
    /// </summary>
    private readonly List<lib.IdNumberVo> _items = new List<lib.IdNumberVo>();
    [ProtoMember(1, Name=@"items", DataFormat = DataFormat.Default)]
    public List<lib.IdNumberVo> items
    {
      get { return _items; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
