/*
 * A protobuf-net message whose only field is a repeated list of PropertyInfo entries at tag 1.
 * Each entry is a length-prefixed submessage, and the getter-only list is filled in place during
 * reads.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace pet
{
  [Serializable, ProtoContract(Name=@"CultureResponse")]
  public class CultureResponse : IExtensible
  {
    private readonly List<PropertyInfo> _culture_properties = new List<PropertyInfo>();
    [ProtoMember(1, Name=@"culture_properties", DataFormat = DataFormat.Default)]
    public List<PropertyInfo> culture_properties
    {
      get { return _culture_properties; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
