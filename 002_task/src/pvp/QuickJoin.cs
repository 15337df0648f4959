/*
 * Holds one flag under tag 1; false is the default and is not written, so only true produces
 * bytes, namely key 0x08 and value 0x01.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pvp
{
  [Serializable, ProtoContract(Name=@"QuickJoin")]
  public class QuickJoin : IExtensible
  {
    private bool _friendly = default(bool);
    [ProtoMember(1, IsRequired = false, Name=@"friendly", DataFormat = DataFormat.Default)]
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
