/*
 * Protobuf message with one int at tag 1; a non-zero skill_id is sent as a plain varint, so -1
 * would take ten bytes after its tag.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace pet
{
  [Serializable, ProtoContract(Name=@"SpriteSelectSkill")]
  public class SpriteSelectSkill : IExtensible
  {
    private int _skill_id = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"skill_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int skill_id
    {
      get { return _skill_id; }
      set { _skill_id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
