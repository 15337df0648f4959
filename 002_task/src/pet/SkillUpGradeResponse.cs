/*
 * Protobuf message with one bool at tag 1; false is the default and is never written, so only a
 * true status adds bytes, namely 0x08 0x01.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace pet
{
  [Serializable, ProtoContract(Name=@"SkillUpGradeResponse")]
  public class SkillUpGradeResponse : IExtensible
  {
    private bool _status = default(bool);
    [ProtoMember(1, IsRequired = false, Name=@"status", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool status
    {
      get { return _status; }
      set { _status = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
