/*
 * Groups three optional numeric fields: an int type under tag 1, a long room_id under tag 2 and an
 * int map_id under tag 3. Each is a plain varint and is skipped while it still holds 0.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace battle
{
  [Serializable, ProtoContract(Name=@"SendHelp")]
  public class SendHelp : IExtensible
  {
    private int _type = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Stored as a long, so room ids beyond the int range survive a round trip. With TwosComplement
    /// a negative value still costs ten bytes; for example, -1 encodes as ten varint bytes.
    /// </summary>
    private long _room_id = default(long);
    [ProtoMember(2, IsRequired = false, Name=@"room_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long room_id
    {
      get { return _room_id; }
      set { _room_id = value; }
    }
    private int _map_id = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"map_id", DataFormat = DataFormat.TwosComplement)]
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
