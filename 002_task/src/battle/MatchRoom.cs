/*
 * A protobuf-net message with a gift.ActivityType as field 1 and an int map_id as field 2, both
 * optional.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace battle
{
  [Serializable, ProtoContract(Name=@"MatchRoom")]
  public class MatchRoom : IExtensible
  {
    private gift.ActivityType _type = gift.ActivityType.Default;
    [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(gift.ActivityType.Default)]
    public gift.ActivityType type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _map_id = default(int);
    /// <summary>
    /// Sent as a signed varint. A map_id of 0 is the default, so it is not written, and a missing
    /// field reads as 0.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name=@"map_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int map_id
    {
      get { return _map_id; }
      set { _map_id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
