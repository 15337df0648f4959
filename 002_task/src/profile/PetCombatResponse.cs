/*
 * Carries pet_id, combat and change as int fields 1 to 3, each written as a varint only when
 * nonzero.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace profile
{
  [Serializable, ProtoContract(Name=@"PetCombatResponse")]
  public class PetCombatResponse : IExtensible
  {
    private int _pet_id = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"pet_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int pet_id
    {
      get { return _pet_id; }
      set { _pet_id = value; }
    }
    /// <summary>
    /// combat is stored as sent; nothing here derives it from the other fields.
    /// </summary>
    private int _combat = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"combat", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int combat
    {
      get { return _combat; }
      set { _combat = value; }
    }
    /// <summary>
    /// change is a signed int encoded as TwosComplement, so a negative change costs ten bytes on
    /// the wire; 0 is omitted and reads back as 0.
    /// </summary>
    private int _change = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"change", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int change
    {
      get { return _change; }
      set { _change = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
