/*
 * Returns MailInfo entries as a repeated field under tag 1. The readonly list is never null, and
 * an empty one writes nothing.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace mail
{
  [Serializable, ProtoContract(Name=@"FindMailResponse")]
  public class FindMailResponse : IExtensible
  {
    private readonly List<MailInfo> _mails = new List<MailInfo>();
    [ProtoMember(1, Name=@"mails", DataFormat = DataFormat.Default)]
    public List<MailInfo> mails
    {
      get { return _mails; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
