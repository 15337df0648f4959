/*
 * Protobuf message with one int at tag 1; zero is omitted, so an empty payload decodes to time 0
 * and a reader cannot tell the two cases apart.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace pet
{
  [Serializable, ProtoContract(Name=@"SetDigResponse")]
  public class SetDigResponse : IExtensible
  {
    private int _time = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"time", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int time
    {
      get { return _time; }
      set { _time = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
