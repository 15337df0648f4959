/*
 * A protobuf-net message whose single field 1 repeats DiligenceInfo messages, one length-prefixed
 * entry per item.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace words
{
  [Serializable, ProtoContract(Name=@"FindDiligenceResponse")]
  public class FindDiligenceResponse : IExtensible
  {
    /// <summary>
    /// Always present, possibly empty; the serializer fills it through the getter, since there is
    /// no setter.
    /// </summary>
    private readonly List<DiligenceInfo> _list = new List<DiligenceInfo>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<DiligenceInfo> list
    {
      get { return _list; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
