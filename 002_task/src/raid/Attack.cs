/*
 * Describes one attack: the acting actor, a skill, a target, a timestamp, and the actor's position
 * and rotation. Actor, position and rotation are nested submessages that stay null unless set; the
 * three numeric fields are varints skipped at 0.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace raid
{
  [Serializable, ProtoContract(Name=@"Attack")]
  public class Attack : IExtensible
  {
    private lib.Actor _actor = null;
    [ProtoMember(1, IsRequired = false, Name=@"actor", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public lib.Actor actor
    {
      get { return _actor; }
      set { _actor = value; }
    }
    private int _skill_id = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"skill_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int skill_id
    {
      get { return _skill_id; }
      set { _skill_id = value; }
    }
    /// <summary>
    /// The target is a long id, not an Actor, so it is named by id alone; a target_id of 0 leaves
    /// the field off the wire.
    /// </summary>
    private long _target_id = default(long);
    [ProtoMember(3, IsRequired = false, Name=@"target_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long target_id
    {
      get { return _target_id; }
      set { _target_id = value; }
    }
    /// <summary>
    /// A signed long whose unit and clock this type does not fix; it only carries the value, and 0
    /// is not written.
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
    /// Position and rotation are set separately, so either one may be null while the other is
    /// present.
    /// </summary>
    private lib.Position _position = null;
    [ProtoMember(5, IsRequired = false, Name=@"position", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public lib.Position position
    {
      get { return _position; }
      set { _position = value; }
    }
    private lib.Rotation _rotation = null;
    [ProtoMember(6, IsRequired = false, Name=@"rotation", DataFormat = DataFormat.Default)]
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
