/*
 * A protobuf-net message carrying two long ids, attack_id at tag 1 and target_id at tag 2. Each is
 * left off the wire when zero.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace pet
{
  [Serializable, ProtoContract(Name=@"PetAttackTargetResponse")]
  public class PetAttackTargetResponse : IExtensible
  {
    /// <summary>
    /// Encoded as an unbounded varint: a value of 300 takes two bytes, while any negative value
    /// takes ten.
    /// </summary>
    private long _attack_id = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"attack_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long attack_id
    {
      get { return _attack_id; }
      set { _attack_id = value; }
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
