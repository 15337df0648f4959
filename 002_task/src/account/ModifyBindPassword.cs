/*
 * A protobuf-net message holding one optional string, password, as field 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace account
{
  [Serializable, ProtoContract(Name=@"ModifyBindPassword")]
  public class ModifyBindPassword : IExtensible
  {
    private string _password = "";
    /// <summary>
    /// An empty password equals the DefaultValue and is left out, so a reader cannot tell it from a
    /// missing one.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"password", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string password
    {
      get { return _password; }
      set { _password = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
