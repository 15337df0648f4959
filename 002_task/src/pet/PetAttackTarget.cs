/*
 * A protobuf-net message with two optional long ids, pet_id at tag 1 and target_id at tag 2. Both
 * are plain varints and are omitted when zero.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace pet
{
  [Serializable, ProtoContract(Name=@"PetAttackTarget")]
  public class PetAttackTarget : IExtensible
  {
    /// <summary>
    /// A long here, where most sibling messages use an int pet_id. As a varint, any negative value
    /// takes ten bytes.
    /// </summary>
    private long _pet_id = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"pet_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long pet_id
    {
      get { return _pet_id; }
      set { _pet_id = value; }
    }
    private long _target_id = default(long);
    [ProtoMember(2, IsRequired = false, Name=@"target_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long target_id
    {
      get { return _target_id; }
      set { _target_id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
