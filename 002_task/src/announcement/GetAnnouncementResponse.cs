/*
 * A protobuf-net message holding the text content as optional string field 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace announcement
{
  [Serializable, ProtoContract(Name=@"GetAnnouncementResponse")]
  public class GetAnnouncementResponse : IExtensible
  {
    private string _content = "";
    /// <summary>
    /// An empty content is not written, and a message without field 1 leaves the empty initializer
    /// in place.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"content", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string content
    {
      get { return _content; }
      set { _content = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
