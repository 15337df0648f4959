/*
 * Reply with two ints, new_exp in field 1 and new_level in field 2.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace equip
{
  [Serializable, ProtoContract(Name=@"RefineResponse")]
  public class RefineResponse : IExtensible
  {
    /// <summary>
    /// Both default to 0 and are omitted when 0, so an all-zero result serializes to an empty
    /// payload and reads back as zeros.
    /// </summary>
    private int _new_exp = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"new_exp", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int new_exp
    {
      get { return _new_exp; }
      set { _new_exp = value; }
    }
    private int _new_level = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"new_level", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int new_level
    {
      get { return _new_level; }
      set { _new_level = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
