/*
 * A protobuf-net message holding one optional string, birthday, as field 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace account
{
  [Serializable, ProtoContract(Name=@"AccountBirthdaySet")]
  public class AccountBirthdaySet : IExtensible
  {
    private string _birthday = "";
    /// <summary>
    /// An empty string matches the DefaultValue and is not written, so a reader of a message
    /// without the field keeps the empty initializer.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"birthday", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string birthday
    {
      get { return _birthday; }
      set { _birthday = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
