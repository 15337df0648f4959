/*
 * Defines a one-field protobuf reply: award is an int varint under field 1, left off the wire when
 * zero so that zero and absent decode alike.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace homeland
{
  [Serializable, ProtoContract(Name=@"HomeChestReceiveResponse")]
  public class HomeChestReceiveResponse : IExtensible
  {
    private int _award = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"award", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int award
    {
      get { return _award; }
      set { _award = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
