/*
 * Defines the ranking messages for protobuf-net. FindRankingByType names a RankingType, and its
 * reply lists RankingInfo rows. FindRole has no fields, and its reply lists per-type RoleInfo
 * entries. RankingModel names a type, and its reply lists ModelInfo records. Each class is a plain
 * holder whose attributed properties the serializer maps to fixed field numbers, always writing
 * required fields and writing optional ones only when they differ from their default. Lists are
 * readonly and filled by appending during deserialization, and each class keeps unrecognised
 * fields in its own extension object so they survive a read and rewrite.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace ranking
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FindRankingByType")]
  public class FindRankingByType : global::ProtoBuf.IExtensible
  {
    private RankingType _type;
    private global::ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// protobuf-net calls this to reach the holder for unrecognised fields, creating it only when
    /// createIfMissing is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public RankingType type
    {
      get => _type;
      set => _type = value;
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RankingInfo")]
  public class RankingInfo : global::ProtoBuf.IExtensible
  {
    private int _rank;
    /// <summary>
    /// The only optional field in this class: an id of 0 is left off the wire and read back as 0,
    /// while rank, name, value1 and value2 are written unconditionally.
    /// </summary>
    private long _id = default(long);
    private string _name;
    private int _value1;
    private int _value2;
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rank
    {
      get => _rank;
      set => _rank = value;
    }

    /// <summary>
    /// Attribute order does not matter here; protobuf-net pairs this property with field 2 by the
    /// number in ProtoMember.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(long))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long id
    {
      get => _id;
      set => _id = value;
    }

    /// <summary>
    /// Required string, written length-prefixed with tag 0x1A even when empty.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get => _name;
      set => _name = value;
    }

    /// <summary>
    /// value1 and value2 are fields 4 and 5, with tags 0x20 and 0x28; a value1 of 300 needs two
    /// varint bytes, 0xAC 0x02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"value1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int value1
    {
      get => _value1;
      set => _value1 = value;
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"value2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int value2
    {
      get => _value2;
      set => _value2 = value;
    }
  }

  /// <summary>
  /// Shares the contract name RoleInfo with the nested classes in CityMapMembersResponse and
  /// RoleListResponse. protobuf-net tells them apart by the C# type in use, and their field layouts
  /// differ.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RoleInfo")]
  public class RoleInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Only type is required. rank, value1 and value2 default to 0 and are dropped from the wire at
    /// 0, so a reader gets 0 both for a real 0 and for an absent field.
    /// </summary>
    private RankingType _type;
    private int _rank = default(int);
    private int _value1 = default(int);
    private int _value2 = default(int);
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public RankingType type
    {
      get => _type;
      set => _type = value;
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rank
    {
      get => _rank;
      set => _rank = value;
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"value1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int value1
    {
      get => _value1;
      set => _value1 = value;
    }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"value2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int value2
    {
      get => _value2;
      set => _value2 = value;
    }

    /// <summary>
    /// Nested enum mapped through ProtoEnum: the wire carries the integer in Value, so each name
    /// must keep its number for peers to agree.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"CareerType")]
    public enum CareerType
    {
      /// <summary>
      /// Numbering starts at 1, so default(CareerType), which is 0, matches no named member.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name = @"HOU_DUN", Value = 1)]
      HOU_DUN = 1,
      [global::ProtoBuf.ProtoEnum(Name = @"HU_WANG", Value = 2)]
      HU_WANG = 2,
      [global::ProtoBuf.ProtoEnum(Name = @"TU_JIAN", Value = 3)]
      TU_JIAN = 3,
      [global::ProtoBuf.ProtoEnum(Name = @"NIU_MO", Value = 4)]
      NIU_MO = 4
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FindRankingByTypeResponse")]
  public class FindRankingByTypeResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// type is required field 1, and the rows follow as repeated field 2.
    /// </summary>
    private RankingType _type;
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Readonly list, never null; each RankingInfo decoded from field 2 is appended here in wire
    /// order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<RankingInfo> _list = new global::System.Collections.Generic.List<RankingInfo>();

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public RankingType type
    {
      get => _type;
      set => _type = value;
    }

    /// <summary>
    /// Not packed: each row is a separate length-delimited record with tag 0x12, so an empty list
    /// writes nothing and reads back empty.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RankingInfo> list => _list;
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FindRole")]
  public class FindRole : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Carries no fields, so a serialized FindRole is an empty payload unless extension data was
    /// kept.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"FindRoleResponse")]
  public class FindRoleResponse : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Holds ranking.RoleInfo from this namespace, not the nested RoleInfo classes declared in
    /// other types.
    /// </summary>
    private readonly global::System.Collections.Generic.List<RoleInfo> _list = new global::System.Collections.Generic.List<RoleInfo>();

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    /// <summary>
    /// Repeated field 1, written as one tagged record per entry in list order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RoleInfo> list => _list;
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RankingModel")]
  public class RankingModel : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The request names a single ranking type and nothing else, and field 1 is always written.
    /// </summary>
    private RankingType _type;
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public RankingType type
    {
      get => _type;
      set => _type = value;
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RankingModelResponse")]
  public class RankingModelResponse : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Readonly and never null; each decoded ModelInfo is appended.
    /// </summary>
    private readonly global::System.Collections.Generic.List<RankingModelResponse.ModelInfo> _list = new global::System.Collections.Generic.List<RankingModelResponse.ModelInfo>();

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RankingModelResponse.ModelInfo> list => _list;

    /// <summary>
    /// equipment is a required sub-message and fashions is a repeated integer field, while vip,
    /// value and wing_id are optional with 0 as their default.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ModelInfo")]
    public class ModelInfo : global::ProtoBuf.IExtensible
    {
      private long _role_id;
      private string _nickname;
      private lib.EquipmentSummary _equipment;
      /// <summary>
      /// Unpacked repeated ints, one tag per element: [1, 2] goes out as 0x20 0x01 0x20 0x02.
      /// </summary>
      private readonly global::System.Collections.Generic.List<int> _fashions = new global::System.Collections.Generic.List<int>();
      private int _vip = default(int);
      private int _value = default(int);
      private int _wing_id = default(int);
      private global::ProtoBuf.IExtension extensionObject;

      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long role_id
      {
        get => _role_id;
        set => _role_id = value;
      }

      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"nickname", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string nickname
      {
        get => _nickname;
        set => _nickname = value;
      }

      /// <summary>
      /// Required sub-message, written length-prefixed with tag 0x1A; its contents are defined by
      /// lib.EquipmentSummary.
      /// </summary>
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"equipment", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public lib.EquipmentSummary equipment
      {
        get => _equipment;
        set => _equipment = value;
      }

      [global::ProtoBuf.ProtoMember(4, Name = @"fashions", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public global::System.Collections.Generic.List<int> fashions => _fashions;

      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int vip
      {
        get => _vip;
        set => _vip = value;
      }

      /// <summary>
      /// Because the property is named value, the setter's "_value = value" refers to the implicit
      /// setter parameter, not to this property.
      /// </summary>
      [global::System.ComponentModel.DefaultValue(default(int))]
      [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int value
      {
        get => _value;
        set => _value = value;
      }

      /// <summary>
      /// Field 7 is left out when 0, like vip and value.
      /// </summary>
      [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"wing_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int wing_id
      {
        get => _wing_id;
        set => _wing_id = value;
      }
    }
  }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
