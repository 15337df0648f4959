/*
 * Sends a list of string keys as repeated field 1; the list is readonly and getter-only, so
 * callers add keys to it instead of assigning a new list.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace profile
{
  [Serializable, ProtoContract(Name=@"GetConfig")]
  public class GetConfig : IExtensible
  {
    private readonly List<string> _keys = new List<string>();
    [ProtoMember(1, Name=@"keys", DataFormat = DataFormat.Default)]
    public List<string> keys
    {
      get { return _keys; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
