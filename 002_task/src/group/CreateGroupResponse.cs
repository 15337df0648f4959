/*
 * Protobuf reply carrying a long group_id (field 1) and a string name (field 2).
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace group
{
  [Serializable, ProtoContract(Name=@"CreateGroupResponse")]
  public class CreateGroupResponse : IExtensible
  {
    /// <summary>
    /// 0 and the empty string are the defaults for these two fields and are omitted on write. A
    /// reader restores them from the initializers, so an omitted name comes back as an empty
    /// string, never null.
    /// </summary>
    private long _group_id = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"group_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long group_id
    {
      get { return _group_id; }
      set { _group_id = value; }
    }
    private string _name = string.Empty;
    [ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
