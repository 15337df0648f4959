/*
 * Defines a protobuf request pairing a 64-bit target_id at field 1 with an int type at field 2;
 * both are varints and neither is written when zero.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace homeland
{
  [Serializable, ProtoContract(Name=@"HomeInteraction")]
  public class HomeInteraction : IExtensible
  {
    /// <summary>
    /// Field numbers 1 and 2 form the wire contract; changing them breaks decoding by any peer
    /// built on the current numbers.
    /// </summary>
    private long _target_id = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"target_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long target_id
    {
      get { return _target_id; }
      set { _target_id = value; }
    }
    private int _type = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
