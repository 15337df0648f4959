/*
 * A protobuf-net message with the same fields and numbers as BattleRoomPrepare, a
 * gift.ActivityType as field 1 and a room_id as field 2, so the bytes alone do not tell the two
 * apart.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace battle
{
  [Serializable, ProtoContract(Name=@"BattleRoomStart")]
  public class BattleRoomStart : IExtensible
  {
    private gift.ActivityType _type = gift.ActivityType.Default;
    [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(gift.ActivityType.Default)]
    public gift.ActivityType type
    {
      get { return _type; }
      set { _type = value; }
    }
    private long _room_id = default(long);
    /// <summary>
    /// A room_id of 0 is the default and is left out when serializing, so a missing field also
    /// reads as 0.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name=@"room_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long room_id
    {
      get { return _room_id; }
      set { _room_id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
