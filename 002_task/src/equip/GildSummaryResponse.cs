/*
 * Reply holding a repeated list of GildInfo entries in field 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace equip
{
  [Serializable, ProtoContract(Name=@"GildSummaryResponse")]
  public class GildSummaryResponse : IExtensible
  {
    /// <summary>
    /// Allocated once with the object; decoding appends to it, so it is never null.
    /// </summary>
    private readonly List<GildInfo> _list = new List<GildInfo>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<GildInfo> list
    {
      get { return _list; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
