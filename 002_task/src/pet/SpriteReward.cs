/*
 * Protobuf message with one int at tag 1; a non-zero sprite_id is written as the tag byte 0x08
 * followed by a varint, and zero leaves the message empty.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace pet
{
  [Serializable, ProtoContract(Name=@"SpriteReward")]
  public class SpriteReward : IExtensible
  {
    private int _sprite_id = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"sprite_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int sprite_id
    {
      get { return _sprite_id; }
      set { _sprite_id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
