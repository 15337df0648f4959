/*
 * Request message with two flags at tags 1 and 2 and an int label at tag 3. Every field is
 * optional and omitted at its default, so a request with both flags false and label 0 encodes to
 * zero bytes.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pve
{
  [Serializable, ProtoContract(Name=@"StartTeamMatch")]
  public class StartTeamMatch : IExtensible
  {
    /// <summary>
    /// Written only when true.
    /// </summary>
    private bool _is_match = default(bool);
    [ProtoMember(1, IsRequired = false, Name=@"is_match", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool is_match
    {
      get { return _is_match; }
      set { _is_match = value; }
    }
    /// <summary>
    /// Same name and tag 1 semantics as MatchRoomList.is_single, but here it is tag 2 because
    /// is_match takes tag 1.
    /// </summary>
    private bool _is_single = default(bool);
    [ProtoMember(2, IsRequired = false, Name=@"is_single", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool is_single
    {
      get { return _is_single; }
      set { _is_single = value; }
    }
    /// <summary>
    /// An int, while QuickJoinResponse.label and RoomListResponse.Info.label are strings, so values
    /// cannot be passed between them unchanged.
    /// </summary>
    private int _label = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"label", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int label
    {
      get { return _label; }
      set { _label = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
