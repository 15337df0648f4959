/*
 * Returns a list of strings as repeated field 1, in wire order; an empty list writes nothing and
 * reads back as an empty, non-null list.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace profile
{
  [Serializable, ProtoContract(Name=@"GetConfigResponse")]
  public class GetConfigResponse : IExtensible
  {
    private readonly List<string> _values = new List<string>();
    [ProtoMember(1, Name=@"values", DataFormat = DataFormat.Default)]
    public List<string> values
    {
      get { return _values; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
