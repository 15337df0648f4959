/*
 * Reports a bool win, an int map_type and an int map_id under tags 1 to 3. Each is omitted when it
 * equals its default.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pve
{
  [Serializable, ProtoContract(Name=@"FinishResponse")]
  public class FinishResponse : IExtensible
  {
    private bool _win = default(bool);
    /// <summary>
    /// A false win is the default and is not written, so a loss and a missing flag decode the same
    /// way.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"win", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool win
    {
      get { return _win; }
      set { _win = value; }
    }
    private int _map_type = default(int);
    /// <summary>
    /// map_type and map_id are both varints, and a value of 0 for either is left off the wire.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name=@"map_type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int map_type
    {
      get { return _map_type; }
      set { _map_type = value; }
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
