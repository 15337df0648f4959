/*
 * Message carrying a list of lib.Item entries at tag 1, each as a length-prefixed nested message.
 * The read-only list is appended to on deserialize and is never null.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pve
{
  [Serializable, ProtoContract(Name=@"SamsaraClearReward")]
  public class SamsaraClearReward : IExtensible
  {
    /// <summary>
    /// An empty list produces no bytes, so a reader sees an empty list rather than null.
    /// </summary>
    private readonly List<lib.Item> _item_list = new List<lib.Item>();
    [ProtoMember(1, Name=@"item_list", DataFormat = DataFormat.Default)]
    public List<lib.Item> item_list
    {
      get { return _item_list; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
