/*
 * A request naming a target_id, a repeated list of int pet ids and an occupy flag, all encoded by
 * protobuf-net.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace homeland
{
  [Serializable, ProtoContract(Name=@"HomeOccupyAttack")]
  public class HomeOccupyAttack : IExtensible
  {
    private long _target_id = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"target_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long target_id
    {
      get { return _target_id; }
      set { _target_id = value; }
    }
    /// <summary>
    /// No IsPacked is set, so each id is written as its own field 2 varint: ids [3, 7] become 0x10
    /// 0x03 0x10 0x07. An empty list sends nothing.
    /// </summary>
    private readonly List<int> _pets = new List<int>();
    [ProtoMember(2, Name=@"pets", DataFormat = DataFormat.TwosComplement)]
    public List<int> pets
    {
      get { return _pets; }
    }
    /// <summary>
    /// False is the default and is omitted. Only true is sent, as field 3 with value 1.
    /// </summary>
    private bool _occupy = default(bool);
    [ProtoMember(3, IsRequired = false, Name=@"occupy", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool occupy
    {
      get { return _occupy; }
      set { _occupy = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
