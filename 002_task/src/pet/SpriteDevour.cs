/*
 * Protobuf message with one int at tag 1; group_id 0 is omitted, so a reader cannot distinguish a
 * zero id from a message that never set one.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace pet
{
  [Serializable, ProtoContract(Name=@"SpriteDevour")]
  public class SpriteDevour : IExtensible
  {
    private int _group_id = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"group_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int group_id
    {
      get { return _group_id; }
      set { _group_id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
