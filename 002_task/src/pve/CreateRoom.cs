/*
 * Sends a map_id int and two bools, is_view and is_single, as fields 1 to 3; each is written only
 * when it differs from its default of 0 or false.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pve
{
  [Serializable, ProtoContract(Name=@"CreateRoom")]
  public class CreateRoom : IExtensible
  {
    private int _map_id = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"map_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int map_id
    {
      get { return _map_id; }
      set { _map_id = value; }
    }
    /// <summary>
    /// The two flags are independent fields, so both can be true at once; nothing in this type
    /// rules that out.
    /// </summary>
    private bool _is_view = default(bool);
    [ProtoMember(2, IsRequired = false, Name=@"is_view", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool is_view
    {
      get { return _is_view; }
      set { _is_view = value; }
    }
    private bool _is_single = default(bool);
    [ProtoMember(3, IsRequired = false, Name=@"is_single", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool is_single
    {
      get { return _is_single; }
      set { _is_single = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
