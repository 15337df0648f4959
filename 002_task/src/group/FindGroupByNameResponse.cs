/*
 * Protobuf reply wrapping one optional GroupView in field 1. It stays null when not set, nothing
 * is written in that case, and the reader sees null, so callers must check for it.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace group
{
  [Serializable, ProtoContract(Name=@"FindGroupByNameResponse")]
  public class FindGroupByNameResponse : IExtensible
  {
    private GroupView _group = null;
    [ProtoMember(1, IsRequired = false, Name=@"group", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public GroupView group
    {
      get { return _group; }
      set { _group = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
