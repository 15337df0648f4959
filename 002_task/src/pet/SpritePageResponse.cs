/*
 * Protobuf message combining a repeated int list, a repeated nested GroupInfo list and five scalar
 * ints at tags 1 to 7. Both lists are created once and exposed get-only, so decoding appends into
 * them, while the scalars are skipped whenever they are zero. Tags that are not declared are kept
 * separately by the outer message and by each GroupInfo, each in its own extension object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pet
{
  [Serializable, ProtoContract(Name=@"SpritePageResponse")]
  public class SpritePageResponse : IExtensible
  {
    /// <summary>
    /// The list is not marked packed, so each id is written with its own tag: ids 3 and 5 become
    /// 0x08 0x03 0x08 0x05. Decoding into an instance that already holds entries adds to them
    /// rather than replacing them.
    /// </summary>
    private readonly List<int> _open_sprites = new List<int>();
    [ProtoMember(1, Name=@"open_sprites", DataFormat = DataFormat.TwosComplement)]
    public List<int> open_sprites
    {
      get { return _open_sprites; }
    }
    /// <summary>
    /// Each GroupInfo is written as its own length-delimited block under tag 2, with lead byte
    /// 0x12, and holds its own tags 1 and 2 inside that block.
    /// </summary>
    private readonly List<GroupInfo> _groups = new List<GroupInfo>();
    [ProtoMember(2, Name=@"groups", DataFormat = DataFormat.Default)]
    public List<GroupInfo> groups
    {
      get { return _groups; }
    }
    private int _role_power_combat = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"role_power_combat", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int role_power_combat
    {
      get { return _role_power_combat; }
      set { _role_power_combat = value; }
    }
    private int _power_combat = default(int);
    [ProtoMember(4, IsRequired = false, Name=@"power_combat", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int power_combat
    {
      get { return _power_combat; }
      set { _power_combat = value; }
    }
    private int _vip = default(int);
    [ProtoMember(5, IsRequired = false, Name=@"vip", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int vip
    {
      get { return _vip; }
      set { _vip = value; }
    }
    private int _level = default(int);
    [ProtoMember(6, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _select_skill_id = default(int);
    [ProtoMember(7, IsRequired = false, Name=@"select_skill_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int select_skill_id
    {
      get { return _select_skill_id; }
      set { _select_skill_id = value; }
    }
    /// <summary>
    /// Nested message for one entry of groups; its tag numbers are scoped to it, so its tags 1 and
    /// 2 do not clash with the outer message's tags 1 and 2.
    /// </summary>
    [Serializable, ProtoContract(Name=@"GroupInfo")]
    public class GroupInfo : IExtensible
    {
      private int _group_id = default(int);
      [ProtoMember(1, IsRequired = false, Name=@"group_id", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int group_id
      {
        get { return _group_id; }
        set { _group_id = value; }
      }
      private int _level = default(int);
      [ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int level
      {
        get { return _level; }
        set { _level = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
