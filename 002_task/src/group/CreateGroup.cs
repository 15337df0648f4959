/*
 * Protobuf message with a string name (field 1) and an int icon (field 2), each written only when
 * it differs from its default.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace group
{
  [Serializable, ProtoContract(Name=@"CreateGroup")]
  public class CreateGroup : IExtensible
  {
    /// <summary>
    /// Starts as an empty string matching DefaultValue(""), so an empty name is not written and a
    /// reader gets an empty string back rather than null.
    /// </summary>
    private string _name = string.Empty;
    [ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _icon = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"icon", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int icon
    {
      get { return _icon; }
      set { _icon = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
