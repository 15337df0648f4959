/*
 * A protobuf-net message pairing an actor with its current position and a navigation flag; both
 * objects are lib types serialized as sub-messages.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace raid
{
  [Serializable, ProtoContract(Name=@"Move")]
  public class Move : IExtensible
  {
    private lib.Actor _actor = null;
    /// <summary>
    /// Null is the default, so a Move without an actor writes no tag 1 and reads back with actor
    /// null; callers must check it.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"actor", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public lib.Actor actor
    {
      get { return _actor; }
      set { _actor = value; }
    }
    private lib.Position _current_position = null;
    [ProtoMember(2, IsRequired = false, Name=@"current_position", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public lib.Position current_position
    {
      get { return _current_position; }
      set { _current_position = value; }
    }
    private bool _is_nav = default(bool);
    /// <summary>
    /// False is the default and is not written, so only true appears on the wire.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name=@"is_nav", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool is_nav
    {
      get { return _is_nav; }
      set { _is_nav = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
