/*
 * Shared player record used inside other messages, such as MemberJoin and
 * MatchRoomListResponse.Info. Fields 1 to 5 are marked required, so they are written even when
 * zero. Fields 6 to 9 are optional and follow the usual rule that default values are omitted.
 * Because it is a nested message, changing a tag or type here changes the wire format of every
 * message that embeds it.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pve
{
  [Serializable, ProtoContract(Name=@"RoleInfo")]
  public class RoleInfo : IExtensible
  {
    /// <summary>
    /// Required and without a DefaultValue, so a role id of 0 is still written under tag 1.
    /// </summary>
    private long _role_id;
    [ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = DataFormat.TwosComplement)]
    public long role_id
    {
      get { return _role_id; }
      set { _role_id = value; }
    }
    /// <summary>
    /// Unlike server_name, this has no initializer and starts as null on a fresh object, so callers
    /// should set it before serializing.
    /// </summary>
    private string _nickname;
    [ProtoMember(2, IsRequired = true, Name=@"nickname", DataFormat = DataFormat.Default)]
    public string nickname
    {
      get { return _nickname; }
      set { _nickname = value; }
    }
    private int _level;
    [ProtoMember(3, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// Enum from lib sent as a varint of its underlying numeric value. Reordering or renumbering
    /// that enum changes what is sent.
    /// </summary>
    private lib.RoomWaitingStatus _status;
    [ProtoMember(4, IsRequired = true, Name=@"status", DataFormat = DataFormat.TwosComplement)]
    public lib.RoomWaitingStatus status
    {
      get { return _status; }
      set { _status = value; }
    }
    private int _career;
    [ProtoMember(5, IsRequired = true, Name=@"career", DataFormat = DataFormat.TwosComplement)]
    public int career
    {
      get { return _career; }
      set { _career = value; }
    }
    /// <summary>
    /// The first optional field. It defaults to an empty string and is written only when non-empty.
    /// </summary>
    private string _server_name = "";
    [ProtoMember(6, IsRequired = false, Name=@"server_name", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string server_name
    {
      get { return _server_name; }
      set { _server_name = value; }
    }
    private int _vip = default(int);
    [ProtoMember(7, IsRequired = false, Name=@"vip", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int vip
    {
      get { return _vip; }
      set { _vip = value; }
    }
    private int _combat_power = default(int);
    [ProtoMember(8, IsRequired = false, Name=@"combat_power", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int combat_power
    {
      get { return _combat_power; }
      set { _combat_power = value; }
    }
    /// <summary>
    /// Written only when true. A false flag and a missing field both read back as false.
    /// </summary>
    private bool _master = default(bool);
    [ProtoMember(9, IsRequired = false, Name=@"master", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool master
    {
      get { return _master; }
      set { _master = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
