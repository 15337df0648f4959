/*
 * Reply carrying one optional CrossInfo as field 1. A null cross_info is not written, so a reader
 * that finds no field 1 also gets null. Unknown fields survive in the extension object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace crossgate
{
  [Serializable, ProtoContract(Name=@"FindCrossGateResponse")]
  public class FindCrossGateResponse : IExtensible
  {
    private CrossInfo _cross_info = null;
    [ProtoMember(1, IsRequired = false, Name=@"cross_info", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CrossInfo cross_info
    {
      get { return _cross_info; }
      set { _cross_info = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
