/*
 * Defines a protobuf-net message with two optional fields. Tag 1 holds a gift.ActivityType enum
 * and tag 2 holds a long target_id, and both are encoded as plain varints.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace battle
{
  [Serializable, ProtoContract(Name=@"MoveRoomMaster")]
  public class MoveRoomMaster : IExtensible
  {
    /// <summary>
    /// Starts at gift.ActivityType.Default, the same value the DefaultValue attribute names. An
    /// unset type is therefore left off the wire and reads back as Default.
    /// </summary>
    private gift.ActivityType _type = gift.ActivityType.Default;
    [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(gift.ActivityType.Default)]
    public gift.ActivityType type
    {
      get { return _type; }
      set { _type = value; }
    }
    private long _target_id = default(long);
    [ProtoMember(2, IsRequired = false, Name=@"target_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long target_id
    {
      get { return _target_id; }
      set { _target_id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
