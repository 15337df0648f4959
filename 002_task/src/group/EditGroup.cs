/*
 * Protobuf message whose type field picks which group setting to change, with icon, declaration
 * and notice as the candidate new values in fields 2 to 4. All four fields are optional, and each
 * is written only when it differs from its default.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace group
{
  [Serializable, ProtoContract(Name=@"EditGroup")]
  public class EditGroup : IExtensible
  {
    /// <summary>
    /// ICON (1) is both the initializer and the DefaultValue, so an ICON edit sends no type field
    /// at all and the reader falls back to ICON. A DECLARATION edit writes type 2.
    /// </summary>
    private SaveType _type = SaveType.ICON;
    [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(SaveType.ICON)]
    public SaveType type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _icon = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"icon", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    private string _declaration = string.Empty;
    [ProtoMember(3, IsRequired = false, Name=@"declaration", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string declaration
    {
      get { return _declaration; }
      set { _declaration = value; }
    }
    private string _notice = string.Empty;
    [ProtoMember(4, IsRequired = false, Name=@"notice", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string notice
    {
      get { return _notice; }
      set { _notice = value; }
    }
    /// <summary>
    /// Its numbers 1 to 3 are the values sent in field 1 of EditGroup. There is no member with the
    /// value 0.
    /// </summary>
    [ProtoContract(Name=@"SaveType")]
    public enum SaveType
    {
      [ProtoEnum(Name=@"ICON", Value=1)]
      ICON = 1,
      [ProtoEnum(Name=@"DECLARATION", Value=2)]
      DECLARATION = 2,
      [ProtoEnum(Name=@"NOTICE", Value=3)]
      NOTICE = 3
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
