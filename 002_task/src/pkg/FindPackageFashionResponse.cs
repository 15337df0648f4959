/*
 * Carries FashionInfo entries as repeated field 1 in a list that is created with the object and
 * never replaced, so callers add to it rather than assigning a new list.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace pkg
{
  [Serializable, ProtoContract(Name=@"FindPackageFashionResponse")]
  public class FindPackageFashionResponse : IExtensible
  {
    private readonly List<FashionInfo> _fashions = new List<FashionInfo>();
    [ProtoMember(1, Name=@"fashions", DataFormat = DataFormat.Default)]
    public List<FashionInfo> fashions
    {
      get { return _fashions; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
