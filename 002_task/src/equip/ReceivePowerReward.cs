/*
 * Message with a single bool, is_role, in field 1.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace equip
{
  [Serializable, ProtoContract(Name=@"ReceivePowerReward")]
  public class ReceivePowerReward : IExtensible
  {
    /// <summary>
    /// When false it matches the default and is not written, so the whole payload is empty.
    /// </summary>
    private bool _is_role = default(bool);
    [ProtoMember(1, IsRequired = false, Name=@"is_role", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool is_role
    {
      get { return _is_role; }
      set { _is_role = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
