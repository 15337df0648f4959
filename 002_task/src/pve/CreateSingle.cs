/*
 * Holds a request made of an int map_id and a bool level, which protobuf-net writes under tags 1
 * and 2 when each differs from its default.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pve
{
  [Serializable, ProtoContract(Name=@"CreateSingle")]
  public class CreateSingle : IExtensible
  {
    private int _map_id = default(int);
    /// <summary>
    /// Encoded as a varint under tag 1. Because IsRequired is false and the default is 0, a map_id
    /// of 0 is left off the wire and reads back as 0.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"map_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int map_id
    {
      get { return _map_id; }
      set { _map_id = value; }
    }
    private bool _level = default(bool);
    /// <summary>
    /// A false level equals the default and is not written, so "false" and "absent" decode the same
    /// way.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool level
    {
      get { return _level; }
      set { _level = value; }
    }
    private IExtension extensionObject;
    /// <summary>
    /// Keeps fields with unknown tag numbers so they survive a read and a re-write. The backing
    /// object is only created when createIfMissing is true.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
