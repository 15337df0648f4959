/*
 * Request with one string, kakao_id, under tag 1.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace contact
{
  [Serializable, ProtoContract(Name=@"KaKaoInvitationToRole")]
  public class KaKaoInvitationToRole : IExtensible
  {
    /// <summary>
    /// Initialized to an empty string, not null, and omitted when empty. A non-empty value is sent
    /// as UTF-8 after key 0A and a length prefix.
    /// </summary>
    private string _kakao_id = string.Empty;
    [ProtoMember(1, IsRequired = false, Name=@"kakao_id", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string kakao_id
    {
      get { return _kakao_id; }
      set { _kakao_id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
