/*
 * Response carrying one optional map id at tag 1. The id is encoded as a varint and omitted when
 * 0.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pve
{
  [Serializable, ProtoContract(Name=@"StartResponse")]
  public class StartResponse : IExtensible
  {
    /// <summary>
    /// A reader that receives no tag 1 sees 0.
    /// </summary>
    private int _map_id = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"map_id", DataFormat = DataFormat.TwosComplement)]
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
