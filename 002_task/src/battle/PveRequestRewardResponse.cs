/*
 * Carries a repeated list of lib.Item submessages under tag 1 and an int drop_times under tag 2.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace battle
{
  [Serializable, ProtoContract(Name=@"PveRequestRewardResponse")]
  public class PveRequestRewardResponse : IExtensible
  {
    /// <summary>
    /// An empty list writes nothing, so a reader cannot tell an empty list from a missing one.
    /// Decoded items are appended here in wire order.
    /// </summary>
    private readonly List<lib.Item> _list = new List<lib.Item>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<lib.Item> list
    {
      get { return _list; }
    }
    private int _drop_times = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"drop_times", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int drop_times
    {
      get { return _drop_times; }
      set { _drop_times = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
