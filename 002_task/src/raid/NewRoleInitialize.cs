/*
 * A protobuf-net message holding a list of role snapshots plus one flag; each RoleInfo nests
 * position, rotation, equipment, pet and group data as sub-messages. Inside this class the names
 * PetInfo and GroupInfo bind to the nested classes below, not to types elsewhere. Every class
 * keeps undeclared incoming fields in its own extension object, so they can be written back out.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace raid
{
  [Serializable, ProtoContract(Name=@"NewRoleInitialize")]
  public class NewRoleInitialize : IExtensible
  {
    /// <summary>
    /// Read-only and created eagerly, so list is never null; protobuf-net appends each decoded tag
    /// 1 entry to it, and an empty list writes nothing.
    /// </summary>
    private readonly List<NewRoleInitialize.RoleInfo> _list = new List<NewRoleInitialize.RoleInfo>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<NewRoleInitialize.RoleInfo> list
    {
      get { return _list; }
    }
    private bool _write_success2 = default(bool);
    /// <summary>
    /// False is the default and is skipped when writing.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name=@"write_success2", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool write_success2
    {
      get { return _write_success2; }
      set { _write_success2 = value; }
    }
    /// <summary>
    /// One role's state; tags 1 and 2 are required, and every other field is optional and omitted
    /// when it equals its default.
    /// </summary>
    [Serializable, ProtoContract(Name=@"RoleInfo")]
    public class RoleInfo : IExtensible
    {
      private long _role_id;
      /// <summary>
      /// IsRequired makes role_id always written, even when 0; as a plain varint, role_id 300 takes
      /// two bytes, while any negative id takes ten.
      /// </summary>
      [ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = DataFormat.TwosComplement)]
      public long role_id
      {
        get { return _role_id; }
        set { _role_id = value; }
      }
      private int _career;
      /// <summary>
      /// Also always written, so a career of 0 still costs a tag and one byte on the wire.
      /// </summary>
      [ProtoMember(2, IsRequired = true, Name=@"career", DataFormat = DataFormat.TwosComplement)]
      public int career
      {
        get { return _career; }
        set { _career = value; }
      }
      private string _name = "";
      /// <summary>
      /// Starts as the empty string, which matches the default and is not sent; a null assignment
      /// is also left out.
      /// </summary>
      [ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
      [DefaultValue("")]
      public string name
      {
        get { return _name; }
        set { _name = value; }
      }
      private int _level = default(int);
      [ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int level
      {
        get { return _level; }
        set { _level = value; }
      }
      private int _vip = default(int);
      [ProtoMember(5, IsRequired = false, Name=@"vip", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int vip
      {
        get { return _vip; }
        set { _vip = value; }
      }
      private int _title_id = default(int);
      [ProtoMember(6, IsRequired = false, Name=@"title_id", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int title_id
      {
        get { return _title_id; }
        set { _title_id = value; }
      }
      private int _wing_id = default(int);
      [ProtoMember(7, IsRequired = false, Name=@"wing_id", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int wing_id
      {
        get { return _wing_id; }
        set { _wing_id = value; }
      }
      private int _hp = default(int);
      /// <summary>
      /// Skipped when 0 like the other optional ints here, so a role at 0 hp sends no tag 8 yet
      /// still decodes to 0 because the field starts at 0.
      /// </summary>
      [ProtoMember(8, IsRequired = false, Name=@"hp", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int hp
      {
        get { return _hp; }
        set { _hp = value; }
      }
      private int _mp = default(int);
      [ProtoMember(9, IsRequired = false, Name=@"mp", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int mp
      {
        get { return _mp; }
        set { _mp = value; }
      }
      private int _hp_max = default(int);
      /// <summary>
      /// The maximums travel separately from hp and mp; nothing in this class keeps hp at or below
      /// hp_max.
      /// </summary>
      [ProtoMember(10, IsRequired = false, Name=@"hp_max", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int hp_max
      {
        get { return _hp_max; }
        set { _hp_max = value; }
      }
      private int _mp_max = default(int);
      [ProtoMember(11, IsRequired = false, Name=@"mp_max", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int mp_max
      {
        get { return _mp_max; }
        set { _mp_max = value; }
      }
      private int _group = default(int);
      [ProtoMember(12, IsRequired = false, Name=@"group", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int group
      {
        get { return _group; }
        set { _group = value; }
      }
      private lib.Position _position = null;
      /// <summary>
      /// Position, rotation and equipment are sub-messages that stay null when absent, so readers
      /// must null-check each one.
      /// </summary>
      [ProtoMember(13, IsRequired = false, Name=@"position", DataFormat = DataFormat.Default)]
      [DefaultValue(null)]
      public lib.Position position
      {
        get { return _position; }
        set { _position = value; }
      }
      private lib.Rotation _rotation = null;
      [ProtoMember(14, IsRequired = false, Name=@"rotation", DataFormat = DataFormat.Default)]
      [DefaultValue(null)]
      public lib.Rotation rotation
      {
        get { return _rotation; }
        set { _rotation = value; }
      }
      private lib.EquipmentSummary _equipment = null;
      [ProtoMember(15, IsRequired = false, Name=@"equipment", DataFormat = DataFormat.Default)]
      [DefaultValue(null)]
      public lib.EquipmentSummary equipment
      {
        get { return _equipment; }
        set { _equipment = value; }
      }
      /// <summary>
      /// Read-only list filled by appending during decode; pet_infos is repeated, while pet_info at
      /// tag 23 is a single entry of the same type, and the two are set independently.
      /// </summary>
      private readonly List<PetInfo> _pet_infos = new List<PetInfo>();
      [ProtoMember(16, Name=@"pet_infos", DataFormat = DataFormat.Default)]
      public List<PetInfo> pet_infos
      {
        get { return _pet_infos; }
      }
      private readonly List<int> _fashion_list = new List<int>();
      /// <summary>
      /// Not packed: each fashion id is written as its own tag 17 plus varint, so three ids cost
      /// three tag bytes plus their values.
      /// </summary>
      [ProtoMember(17, Name=@"fashion_list", DataFormat = DataFormat.TwosComplement)]
      public List<int> fashion_list
      {
        get { return _fashion_list; }
      }
      private int _combat = default(int);
      [ProtoMember(18, IsRequired = false, Name=@"combat", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int combat
      {
        get { return _combat; }
        set { _combat = value; }
      }
      private readonly List<equip.GildInfo> _gild_list = new List<equip.GildInfo>();
      /// <summary>
      /// Uses GildInfo from the equip namespace; like the other lists it is never null and starts
      /// empty.
      /// </summary>
      [ProtoMember(19, Name=@"gild_list", DataFormat = DataFormat.Default)]
      public List<equip.GildInfo> gild_list
      {
        get { return _gild_list; }
      }
      private GroupInfo _group_info = null;
      /// <summary>
      /// Refers to the nested GroupInfo below and is null when no group data was sent; it is
      /// separate from the int group at tag 12.
      /// </summary>
      [ProtoMember(20, IsRequired = false, Name=@"group_info", DataFormat = DataFormat.Default)]
      [DefaultValue(null)]
      public GroupInfo group_info
      {
        get { return _group_info; }
        set { _group_info = value; }
      }
      private int _robot_ai = default(int);
      [ProtoMember(21, IsRequired = false, Name=@"robot_ai", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int robot_ai
      {
        get { return _robot_ai; }
        set { _robot_ai = value; }
      }
      private int _sprite_id = default(int);
      [ProtoMember(22, IsRequired = false, Name=@"sprite_id", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int sprite_id
      {
        get { return _sprite_id; }
        set { _sprite_id = value; }
      }
      private PetInfo _pet_info = null;
      [ProtoMember(23, IsRequired = false, Name=@"pet_info", DataFormat = DataFormat.Default)]
      [DefaultValue(null)]
      public PetInfo pet_info
      {
        get { return _pet_info; }
        set { _pet_info = value; }
      }
      private IExtension extensionObject;
      /// <summary>
      /// Lazily creates the store for tags this class does not declare, so unknown fields survive a
      /// decode and encode round trip.
      /// </summary>
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Pet entry used both in pet_infos and in pet_info; id and pet_id are required and always
    /// written.
    /// </summary>
    [Serializable, ProtoContract(Name=@"PetInfo")]
    public class PetInfo : IExtensible
    {
      private long _id;
      /// <summary>
      /// Two separate identifiers: id is 64-bit and pet_id is 32-bit, and as required fields a zero
      /// in either is still encoded.
      /// </summary>
      [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
      public long id
      {
        get { return _id; }
        set { _id = value; }
      }
      private int _pet_id;
      [ProtoMember(2, IsRequired = true, Name=@"pet_id", DataFormat = DataFormat.TwosComplement)]
      public int pet_id
      {
        get { return _pet_id; }
        set { _pet_id = value; }
      }
      private int _hp = default(int);
      [ProtoMember(3, IsRequired = false, Name=@"hp", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int hp
      {
        get { return _hp; }
        set { _hp = value; }
      }
      private int _hp_max = default(int);
      [ProtoMember(4, IsRequired = false, Name=@"hp_max", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int hp_max
      {
        get { return _hp_max; }
        set { _hp_max = value; }
      }
      private int _rank = default(int);
      /// <summary>
      /// Skipped when 0, so a rank of 0 and a missing rank decode alike.
      /// </summary>
      [ProtoMember(5, IsRequired = false, Name=@"rank", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int rank
      {
        get { return _rank; }
        set { _rank = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Group summary with every field optional; a GroupInfo whose id is 0, name empty and level 0
    /// encodes to zero bytes.
    /// </summary>
    [Serializable, ProtoContract(Name=@"GroupInfo")]
    public class GroupInfo : IExtensible
    {
      private long _id = default(long);
      [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(long))]
      public long id
      {
        get { return _id; }
        set { _id = value; }
      }
      private string _name = "";
      [ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
      [DefaultValue("")]
      public string name
      {
        get { return _name; }
        set { _name = value; }
      }
      private int _level = default(int);
      [ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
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
    /// <summary>
    /// Extension store for the outer message, separate from those of the nested classes.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
