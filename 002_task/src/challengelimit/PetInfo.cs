/*
 * Message of four ints on tags 1 to 4 (pet_id, quality, need_pet, need_type), used as the element
 * of EnterLimitResponse.pets. Each is omitted when zero.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace challengelimit
{
  [Serializable, ProtoContract(Name=@"PetInfo")]
  public class PetInfo : IExtensible
  {
    /// <summary>
    /// pet_id 12 encodes as 08 0C. This type is distinct from the nested CrossInfo.PetInfo in
    /// crossgate, which has a different field layout.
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
    /// A negative quality would cost ten bytes, because TwosComplement sign-extends it.
    /// </summary>
    private int _quality = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"quality", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int quality
    {
      get { return _quality; }
      set { _quality = value; }
    }
    /// <summary>
    /// need_pet and need_type are read independently; a missing tag leaves either one at 0.
    /// </summary>
    private int _need_pet = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"need_pet", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int need_pet
    {
      get { return _need_pet; }
      set { _need_pet = value; }
    }
    private int _need_type = default(int);
    [ProtoMember(4, IsRequired = false, Name=@"need_type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int need_type
    {
      get { return _need_type; }
      set { _need_type = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
