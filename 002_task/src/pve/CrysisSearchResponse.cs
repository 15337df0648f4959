/*
 * Returns at most one room description under tag 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pve
{
  [Serializable, ProtoContract(Name=@"CrysisSearchResponse")]
  public class CrysisSearchResponse : IExtensible
  {
    /// <summary>
    /// Reuses CrysisRoomListResponse.Info. It is null by default and not written while null, so a
    /// reply with no result decodes to null.
    /// </summary>
    private CrysisRoomListResponse.Info _result = null;
    [ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public CrysisRoomListResponse.Info result
    {
      get { return _result; }
      set { _result = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
