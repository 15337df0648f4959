/*
 * A request with a single long target_id in field 1. A value of 0 is the default and is not sent,
 * so the receiver cannot tell 0 from a missing id.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace homeland
{
  [Serializable, ProtoContract(Name=@"HomeOccupyEnter")]
  public class HomeOccupyEnter : IExtensible
  {
    private long _target_id = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"target_id", DataFormat = DataFormat.TwosComplement)]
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
