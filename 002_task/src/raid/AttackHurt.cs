/*
 * Links one attacker to a list of defending actors, with a skill id, a timestamp and an optional
 * rotation. Defenders form a repeated field of Actor submessages, written one per element in list
 * order; attacker and rotation stay null unless set.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace raid
{
  [Serializable, ProtoContract(Name=@"AttackHurt")]
  public class AttackHurt : IExtensible
  {
    private lib.Actor _attacker = null;
    [ProtoMember(1, IsRequired = false, Name=@"attacker", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public lib.Actor attacker
    {
      get { return _attacker; }
      set { _attacker = value; }
    }
    /// <summary>
    /// Readonly with no setter, so callers add defenders to this list and decoding appends to it;
    /// an empty list writes nothing under tag 2.
    /// </summary>
    private readonly List<lib.Actor> _defensers = new List<lib.Actor>();
    [ProtoMember(2, Name=@"defensers", DataFormat = DataFormat.Default)]
    public List<lib.Actor> defensers
    {
      get { return _defensers; }
    }
    private int _skill_id = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"skill_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int skill_id
    {
      get { return _skill_id; }
      set { _skill_id = value; }
    }
    /// <summary>
    /// The timestamp is a signed long skipped at 0; this type leaves its unit to the code that sets
    /// it.
    /// </summary>
    private long _timestamp = default(long);
    [ProtoMember(4, IsRequired = false, Name=@"timestamp", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long timestamp
    {
      get { return _timestamp; }
      set { _timestamp = value; }
    }
    /// <summary>
    /// Unlike Attack, this message has no position field, only rotation under tag 5, which is null
    /// when absent.
    /// </summary>
    private lib.Rotation _rotation = null;
    [ProtoMember(5, IsRequired = false, Name=@"rotation", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public lib.Rotation rotation
    {
      get { return _rotation; }
      set { _rotation = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
