/*
 * Request message with one optional flag at tag 1, plus an extension store for unknown fields.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pve
{
  [Serializable, ProtoContract(Name=@"MatchRoomList")]
  public class MatchRoomList : IExtensible
  {
    /// <summary>
    /// The flag is sent only when true. A default-constructed request therefore serializes to zero
    /// bytes.
    /// </summary>
    private bool _is_single = default(bool);
    [ProtoMember(1, IsRequired = false, Name=@"is_single", DataFormat = DataFormat.Default)]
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
