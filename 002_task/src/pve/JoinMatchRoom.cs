/*
 * Sends one int label under tag 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pve
{
  [Serializable, ProtoContract(Name=@"JoinMatchRoom")]
  public class JoinMatchRoom : IExtensible
  {
    private int _label = default(int);
    /// <summary>
    /// A label of 0 equals the default and is not written, so it reads back as 0 whether or not it
    /// was sent.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"label", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int label
    {
      get { return _label; }
      set { _label = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
