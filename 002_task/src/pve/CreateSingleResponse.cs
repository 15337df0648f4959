/*
 * Holds a map id, a repeated list of PetInfo entries, an optional lib.EquipmentSummary and a
 * repeated list of role attributes, under tags 1 to 4. protobuf-net fills the two get-only lists
 * in place while reading. Each PetInfo carries its own list of the same nested Attribute message,
 * so one index/value shape serves both the role and every pet.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pve
{
  [Serializable, ProtoContract(Name=@"CreateSingleResponse")]
  public class CreateSingleResponse : IExtensible
  {
    private int _map_id = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"map_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int map_id
    {
      get { return _map_id; }
      set { _map_id = value; }
    }
    /// <summary>
    /// The list is readonly and has no setter, so protobuf-net adds decoded entries to this
    /// instance. Merging into an object that already holds entries appends to them rather than
    /// replacing them.
    /// </summary>
    private readonly List<PetInfo> _pet_infos = new List<PetInfo>();
    [ProtoMember(2, Name=@"pet_infos", DataFormat = DataFormat.Default)]
    public List<PetInfo> pet_infos
    {
      get { return _pet_infos; }
    }
    /// <summary>
    /// Null by default, and not written while null. A reader must check for null before using it.
    /// </summary>
    private lib.EquipmentSummary _equip = null;
    [ProtoMember(3, IsRequired = false, Name=@"equip", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public lib.EquipmentSummary equip
    {
      get { return _equip; }
      set { _equip = value; }
    }
    /// <summary>
    /// Inside this class the name Attribute resolves to the nested message type below, not
    /// System.Attribute, because nested types take precedence over using directives.
    /// </summary>
    private readonly List<Attribute> _role_att = new List<Attribute>();
    [ProtoMember(4, Name=@"role_att", DataFormat = DataFormat.Default)]
    public List<Attribute> role_att
    {
      get { return _role_att; }
    }
    /// <summary>
    /// One element of pet_infos. Its fields travel under their own tags 1 to 4, inside each
    /// length-prefixed tag 2 entry of the outer message.
    /// </summary>
    [Serializable, ProtoContract(Name=@"PetInfo")]
    public class PetInfo : IExtensible
    {
      private int _pet_id = default(int);
      [ProtoMember(1, IsRequired = false, Name=@"pet_id", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int pet_id
      {
        get { return _pet_id; }
        set { _pet_id = value; }
      }
      private int _pet_level = default(int);
      [ProtoMember(2, IsRequired = false, Name=@"pet_level", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int pet_level
      {
        get { return _pet_level; }
        set { _pet_level = value; }
      }
      private int _pet_rank = default(int);
      [ProtoMember(3, IsRequired = false, Name=@"pet_rank", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int pet_rank
      {
        get { return _pet_rank; }
        set { _pet_rank = value; }
      }
      /// <summary>
      /// Each pet keeps a separate attribute list; its entries are the same Attribute type used by
      /// role_att.
      /// </summary>
      private readonly List<Attribute> _pet_att = new List<Attribute>();
      [ProtoMember(4, Name=@"pet_att", DataFormat = DataFormat.Default)]
      public List<Attribute> pet_att
      {
        get { return _pet_att; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// An index/value pair. An entry with both fields at 0 encodes as an empty sub-message, but it
    /// still counts as one item in the list.
    /// </summary>
    [Serializable, ProtoContract(Name=@"Attribute")]
    public class Attribute : IExtensible
    {
      private int _index = default(int);
      [ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int index
      {
        get { return _index; }
        set { _index = value; }
      }
      private int _value = default(int);
      [ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int value
      {
        get { return _value; }
        // Here value is the setter's implicit parameter, not this property, so the incoming number
        // is what gets stored.
        set { _value = value; }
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
