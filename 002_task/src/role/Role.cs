/*
 * Defines the role-management messages for protobuf-net: creating a role from a career and a name,
 * listing roles together with a last-login role id, entering the game with a role id, and deleting
 * a role. Each request class is paired with a response class, and all are data holders whose
 * attributed properties the serializer maps to fixed field numbers. The code is split across three
 * blocks of the same namespace, which compile as one. Repeated fields use readonly lists that
 * deserialization appends to, and each class keeps unrecognised fields in its extension object.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace role
{

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CreateRole")]
    public class CreateRole : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Both fields are required, so career and name are written even when 0 or empty.
        /// </summary>
        private int _career;
        private string _name;
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"career", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int career
        {
            get => _career;
            set => _career = value;
        }

        /// <summary>
        /// name uses tag 0x12 and is sent as length-prefixed UTF-8.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get => _name;
            set => _name = value;
        }
    }


    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"CreateRoleResponse")]
    public class CreateRoleResponse : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The response carries only role_id, which is sent as field 1 even when 0.
        /// </summary>
        private long _role_id;
        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long role_id
        {
            get => _role_id;
            set => _role_id = value;
        }
    }
}

namespace role
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RoleList")]
  public class RoleList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// No fields, so RoleList serializes to an empty payload apart from extension data.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RoleListResponse")]
  public class RoleListResponse : global::ProtoBuf.IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Readonly list of the nested RoleInfo type; decoded entries are appended and the list itself
    /// is never replaced.
    /// </summary>
    private readonly global::System.Collections.Generic.List<RoleListResponse.RoleInfo> _list = new global::System.Collections.Generic.List<RoleListResponse.RoleInfo>();

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    /// <summary>
    /// Repeated and unpacked, so each entry is its own record with tag 0x0A.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RoleListResponse.RoleInfo> list => _list;

    /// <summary>
    /// Declared after the list yet still field 2; source order has no effect on the wire, only the
    /// ProtoMember number does.
    /// </summary>
    private long _last_login_role_id;
    /// <summary>
    /// Optional with a default of 0, so a last_login_role_id of 0 is not sent, and a reader cannot
    /// tell it apart from a missing field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"last_login_role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long last_login_role_id
    {
      get => _last_login_role_id;
      set => _last_login_role_id = value;
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RoleInfo")]
    public class RoleInfo : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Fields 1 to 5, including the equipment sub-message, are required; fashions is repeated and
      /// wing_id is optional.
      /// </summary>
      private long _role_id;
      private string _name;
      private int _career;
      private int _level;
      private lib.EquipmentSummary _equipment;
      private readonly global::System.Collections.Generic.List<int> _fashions = new global::System.Collections.Generic.List<int>();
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

      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string name
      {
        get => _name;
        set => _name = value;
      }

      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"career", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int career
      {
        get => _career;
        set => _career = value;
      }

      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int level
      {
        get => _level;
        set => _level = value;
      }

      /// <summary>
      /// Required sub-message, written length-prefixed with tag 0x2A.
      /// </summary>
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"equipment", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public lib.EquipmentSummary equipment
      {
        get => _equipment;
        set => _equipment = value;
      }

      /// <summary>
      /// Field 6 is unpacked: each int carries its own 0x30 tag, so [7, 8] encodes as 0x30 0x07
      /// 0x30 0x08.
      /// </summary>
      [global::ProtoBuf.ProtoMember(6, Name = @"fashions", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public global::System.Collections.Generic.List<int> fashions => _fashions;

      /// <summary>
      /// Optional with a default of 0; a wing_id of 0 is not written.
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

namespace role
{

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"EnterGame")]
  public class EnterGame : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required, so a role_id of 0 is still written, as 0x08 0x00.
    /// </summary>
    private long _role_id;
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long role_id
    {
      get => _role_id;
      set => _role_id = value;
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"EnterGameResponse")]
  public class EnterGameResponse : global::ProtoBuf.IExtensible
  {
    private long _role_id;
    private int _career;
    private string _name;
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Readonly and never null; deserialization appends each decoded value.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _novice_list = new global::System.Collections.Generic.List<int>();

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    /// <summary>
    /// Fields 1 to 3 are required and always written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long role_id
    {
      get => _role_id;
      set => _role_id = value;
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"career", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int career
    {
      get => _career;
      set => _career = value;
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get => _name;
      set => _name = value;
    }

    /// <summary>
    /// Packed: all values share one length-delimited record, so [1, 2, 3] becomes 0x22 0x03 0x01
    /// 0x02 0x03 instead of a tag per element, and an empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name = @"novice_list", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public global::System.Collections.Generic.List<int> novice_list => _novice_list;
  }


  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"Delete")]
  public class Delete : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Required role_id, so 0 is still written.
    /// </summary>
    private long _role_id;
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long role_id
    {
      get => _role_id;
      set => _role_id = value;
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DeleteResponse")]
  public class DeleteResponse : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The reply has the same shape as Delete: a single required role_id in field 1.
    /// </summary>
    private long _role_id;
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"role_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long role_id
    {
      get => _role_id;
      set => _role_id = value;
    }
  }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
