/*
 * Sends one string label under tag 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pve
{
  [Serializable, ProtoContract(Name=@"CrysisJoinRoom")]
  public class CrysisJoinRoom : IExtensible
  {
    /// <summary>
    /// Starts as an empty string, not null. An empty label equals the default, so it is not written
    /// and reads back as an empty string.
    /// </summary>
    private string _label = "";
    [ProtoMember(1, IsRequired = false, Name=@"label", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string label
    {
      get { return _label; }
      set { _label = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
