/*
 * Protobuf reply holding a repeated list of GroupView sub-messages in field 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace group
{
  [Serializable, ProtoContract(Name=@"FindGroupAllResponse")]
  public class FindGroupAllResponse : IExtensible
  {
    /// <summary>
    /// Getter-only and never null. Deserializing appends to it, and an empty reply leaves it empty.
    /// </summary>
    private readonly List<GroupView> _groups = new List<GroupView>();
    [ProtoMember(1, Name=@"groups", DataFormat = DataFormat.Default)]
    public List<GroupView> groups
    {
      get { return _groups; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
