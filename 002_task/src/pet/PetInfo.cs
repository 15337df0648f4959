/*
 * A protobuf-net message describing one pet through ten optional scalar fields at tags 1 to 10 and
 * a repeated list of EquipInfo submessages at tag 11. It is the element type of
 * FindPetInfoResponse.pet_list, so each PetInfo travels as a length-prefixed submessage inside
 * that response. Every scalar equal to its default of 0 or false is left out when writing.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pet
{
  [Serializable, ProtoContract(Name=@"PetInfo")]
  public class PetInfo : IExtensible
  {
    /// <summary>
    /// A pet_id of 0 is not written, so a pet with id 0 cannot be told apart from one with no id.
    /// </summary>
    private int _pet_id = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"pet_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int pet_id
    {
      get { return _pet_id; }
      set { _pet_id = value; }
    }
    /// <summary>
    /// An int rather than a bool, so it can carry more than two values; 0 is the default and is not
    /// written.
    /// </summary>
    private int _fight_state = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"fight_state", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int fight_state
    {
      get { return _fight_state; }
      set { _fight_state = value; }
    }
    /// <summary>
    /// Only a true defend_state is written, as the single varint byte 1 after its key.
    /// </summary>
    private bool _defend_state = default(bool);
    [ProtoMember(3, IsRequired = false, Name=@"defend_state", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool defend_state
    {
      get { return _defend_state; }
      set { _defend_state = value; }
    }
    private bool _follow = default(bool);
    [ProtoMember(4, IsRequired = false, Name=@"follow", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool follow
    {
      get { return _follow; }
      set { _follow = value; }
    }
    private int _quality = default(int);
    [ProtoMember(5, IsRequired = false, Name=@"quality", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int quality
    {
      get { return _quality; }
      set { _quality = value; }
    }
    /// <summary>
    /// A plain varint: a small positive value such as 5 fits in one byte, while 200 needs two.
    /// </summary>
    private int _rate = default(int);
    [ProtoMember(6, IsRequired = false, Name=@"rate", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int rate
    {
      get { return _rate; }
      set { _rate = value; }
    }
    /// <summary>
    /// An int varint; a negative combat value would cost ten bytes in this format.
    /// </summary>
    private int _combat = default(int);
    [ProtoMember(7, IsRequired = false, Name=@"combat", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int combat
    {
      get { return _combat; }
      set { _combat = value; }
    }
    private int _spirit = default(int);
    [ProtoMember(8, IsRequired = false, Name=@"spirit", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int spirit
    {
      get { return _spirit; }
      set { _spirit = value; }
    }
    private int _rank = default(int);
    [ProtoMember(9, IsRequired = false, Name=@"rank", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    private int _level = default(int);
    [ProtoMember(10, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// Tag 11 still gets a one-byte key, because field numbers up to 15 do. Getter-only; entries
    /// are appended on read.
    /// </summary>
    private readonly List<EquipInfo> _equip_list = new List<EquipInfo>();
    [ProtoMember(11, Name=@"equip_list", DataFormat = DataFormat.Default)]
    public List<EquipInfo> equip_list
    {
      get { return _equip_list; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
