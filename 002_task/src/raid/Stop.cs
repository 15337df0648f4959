/*
 * A protobuf-net message with an actor, position, rotation and timestamp on the same tags 1 to 4
 * as Repair but without the broadcast flag; the object fields are null when absent.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace raid
{
  [Serializable, ProtoContract(Name=@"Stop")]
  public class Stop : IExtensible
  {
    private lib.Actor _actor = null;
    /// <summary>
    /// Actor, position and rotation all default to null and are written only when set.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"actor", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public lib.Actor actor
    {
      get { return _actor; }
      set { _actor = value; }
    }
    private lib.Position _position = null;
    [ProtoMember(2, IsRequired = false, Name=@"position", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public lib.Position position
    {
      get { return _position; }
      set { _position = value; }
    }
    private lib.Rotation _rotation = null;
    [ProtoMember(3, IsRequired = false, Name=@"rotation", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public lib.Rotation rotation
    {
      get { return _rotation; }
      set { _rotation = value; }
    }
    private long _timestamp = default(long);
    /// <summary>
    /// A timestamp of 0 is skipped; values from 1 to 127 take one varint byte, and larger ones take
    /// more.
    /// </summary>
    [ProtoMember(4, IsRequired = false, Name=@"timestamp", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long timestamp
    {
      get { return _timestamp; }
      set { _timestamp = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
