/*
 * A protobuf-net message with an int word_id, a repeated int lock_type and a bool is_gold, as
 * fields 1 to 3.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace words
{
  [Serializable, ProtoContract(Name=@"GrowthSoul")]
  public class GrowthSoul : IExtensible
  {
    private int _word_id = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"word_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int word_id
    {
      get { return _word_id; }
      set { _word_id = value; }
    }
    /// <summary>
    /// Not marked packed, so every int is written as its own field-2 varint; an empty list writes
    /// nothing, and the getter never returns null.
    /// </summary>
    private readonly List<int> _lock_type = new List<int>();
    [ProtoMember(2, Name=@"lock_type", DataFormat = DataFormat.TwosComplement)]
    public List<int> lock_type
    {
      get { return _lock_type; }
    }
    /// <summary>
    /// False is the default and is left off the wire.
    /// </summary>
    private bool _is_gold = default(bool);
    [ProtoMember(3, IsRequired = false, Name=@"is_gold", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool is_gold
    {
      get { return _is_gold; }
      set { _is_gold = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
