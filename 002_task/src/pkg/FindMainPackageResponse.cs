/*
 * Carries a list of ItemInfo entries as repeated field 1; the list is created once, exposed
 * through a getter only, and filled in place when a message is read.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace pkg
{
  [Serializable, ProtoContract(Name=@"FindMainPackageResponse")]
  public class FindMainPackageResponse : IExtensible
  {
    private readonly List<ItemInfo> _list = new List<ItemInfo>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<ItemInfo> list
    {
      get { return _list; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
