/*
 * Wraps one RoleInfo under tag 1 as a length-prefixed submessage; the default is null, so a
 * message without that field leaves role_info null, and readers must check for that.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pvp
{
  [Serializable, ProtoContract(Name=@"MemberJoin")]
  public class MemberJoin : IExtensible
  {
    private RoleInfo _role_info = null;
    [ProtoMember(1, IsRequired = false, Name=@"role_info", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public RoleInfo role_info
    {
      get { return _role_info; }
      set { _role_info = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
