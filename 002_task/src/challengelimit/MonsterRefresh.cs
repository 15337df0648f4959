/*
 * Message wrapping a repeated list of MonsterInfo under tag 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace challengelimit
{
  [Serializable, ProtoContract(Name=@"MonsterRefresh")]
  public class MonsterRefresh : IExtensible
  {
    /// <summary>
    /// Never null. Each MonsterInfo is its own length-delimited entry with key 0A, list order is
    /// kept, and an empty list serializes to zero bytes.
    /// </summary>
    private readonly List<MonsterInfo> _monsters = new List<MonsterInfo>();
    [ProtoMember(1, Name=@"monsters", DataFormat = DataFormat.Default)]
    public List<MonsterInfo> monsters
    {
      get { return _monsters; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
