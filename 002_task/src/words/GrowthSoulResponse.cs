/*
 * A protobuf-net message carrying a repeated list of Property messages under field 1, the same
 * shape as AddSoulPropertyResponse.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace words
{
  [Serializable, ProtoContract(Name=@"GrowthSoulResponse")]
  public class GrowthSoulResponse : IExtensible
  {
    /// <summary>
    /// A read-only reference that the serializer fills through the getter.
    /// </summary>
    private readonly List<Property> _list = new List<Property>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<Property> list
    {
      get { return _list; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
