/*
 * Response holding at most one RoomListResponse.Info as an optional nested message at tag 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pve
{
  [Serializable, ProtoContract(Name=@"SearchResponse")]
  public class SearchResponse : IExtensible
  {
    /// <summary>
    /// Null when nothing was set or nothing was received, so readers must check for null before
    /// reading the room fields.
    /// </summary>
    private RoomListResponse.Info _result = null;
    [ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public RoomListResponse.Info result
    {
      get { return _result; }
      set { _result = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
