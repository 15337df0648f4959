/*
 * Message with eleven fields: target values (target_career, target_name, target_level,
 * target_pets), role values (role_hp, role_magic, role_pets), and the ints Received, gate, can_buy
 * and remain_number on tags 8 to 11. Both pet lists use the nested CrossInfo.PetInfo type, not
 * challengelimit.PetInfo. Scalars are skipped when zero, strings when empty and lists when empty,
 * so a default instance serializes to zero bytes.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace crossgate
{
  [Serializable, ProtoContract(Name=@"CrossInfo")]
  public class CrossInfo : IExtensible
  {
    /// <summary>
    /// Int on tag 1; on the wire, 0 is indistinguishable from unset.
    /// </summary>
    private int _target_career = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"target_career", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int target_career
    {
      get { return _target_career; }
      set { _target_career = value; }
    }
    /// <summary>
    /// Empty by default and not written when empty; a non-empty name is sent as UTF-8 after key 12.
    /// </summary>
    private string _target_name = "";
    [ProtoMember(2, IsRequired = false, Name=@"target_name", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string target_name
    {
      get { return _target_name; }
      set { _target_name = value; }
    }
    private int _target_level = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"target_level", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int target_level
    {
      get { return _target_level; }
      set { _target_level = value; }
    }
    /// <summary>
    /// Never null. Each nested PetInfo is a length-delimited entry under key 22, and list order is
    /// kept.
    /// </summary>
    private readonly List<PetInfo> _target_pets = new List<PetInfo>();
    [ProtoMember(4, Name=@"target_pets", DataFormat = DataFormat.Default)]
    public List<PetInfo> target_pets
    {
      get { return _target_pets; }
    }
    private int _role_hp = default(int);
    [ProtoMember(5, IsRequired = false, Name=@"role_hp", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int role_hp
    {
      get { return _role_hp; }
      set { _role_hp = value; }
    }
    private int _role_magic = default(int);
    [ProtoMember(6, IsRequired = false, Name=@"role_magic", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int role_magic
    {
      get { return _role_magic; }
      set { _role_magic = value; }
    }
    /// <summary>
    /// A separate list on tag 7 (key 3A) with the same element type as target_pets. Entries never
    /// mix between the two lists on decode, since each carries its own tag.
    /// </summary>
    private readonly List<PetInfo> _role_pets = new List<PetInfo>();
    [ProtoMember(7, Name=@"role_pets", DataFormat = DataFormat.Default)]
    public List<PetInfo> role_pets
    {
      get { return _role_pets; }
    }
    /// <summary>
    /// Capitalized, unlike the other fields, and its wire Name matches. Only tag 8 is sent, so
    /// renaming the property does not alter the bytes.
    /// </summary>
    private int _Received = default(int);
    [ProtoMember(8, IsRequired = false, Name=@"Received", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int Received
    {
      get { return _Received; }
      set { _Received = value; }
    }
    private int _gate = default(int);
    [ProtoMember(9, IsRequired = false, Name=@"gate", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int gate
    {
      get { return _gate; }
      set { _gate = value; }
    }
    /// <summary>
    /// An int rather than a bool, so any value round-trips; 0 is omitted.
    /// </summary>
    private int _can_buy = default(int);
    [ProtoMember(10, IsRequired = false, Name=@"can_buy", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int can_buy
    {
      get { return _can_buy; }
      set { _can_buy = value; }
    }
    private int _remain_number = default(int);
    [ProtoMember(11, IsRequired = false, Name=@"remain_number", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int remain_number
    {
      get { return _remain_number; }
      set { _remain_number = value; }
    }
    /// <summary>
    /// Nested type with a long id and ints pet_id, rank, level and hp on tags 1 to 5. Inside
    /// CrossInfo, the name PetInfo resolves to this nested type.
    /// </summary>
    [Serializable, ProtoContract(Name=@"PetInfo")]
    public class PetInfo : IExtensible
    {
      /// <summary>
      /// A long on key 08, so it can hold values past the int range, while pet_id stays an int.
      /// </summary>
      private long _id = default(long);
      [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(long))]
      public long id
      {
        get { return _id; }
        set { _id = value; }
      }
      private int _pet_id = default(int);
      [ProtoMember(2, IsRequired = false, Name=@"pet_id", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int pet_id
      {
        get { return _pet_id; }
        set { _pet_id = value; }
      }
      private int _rank = default(int);
      [ProtoMember(3, IsRequired = false, Name=@"rank", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int rank
      {
        get { return _rank; }
        set { _rank = value; }
      }
      private int _level = default(int);
      [ProtoMember(4, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int level
      {
        get { return _level; }
        set { _level = value; }
      }
      /// <summary>
      /// An hp of 0 is omitted and reads back as 0, the same as a missing tag 5.
      /// </summary>
      private int _hp = default(int);
      [ProtoMember(5, IsRequired = false, Name=@"hp", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int hp
      {
        get { return _hp; }
        set { _hp = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Holds extra fields for the outer message only; each nested PetInfo keeps its own.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
