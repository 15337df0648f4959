/*
 * Protobuf message describing one group, used by both the list and name-lookup replies: group_id,
 * name, level, member_number, member_max, notice and the already flag in fields 1 to 7. Every
 * field is optional and is written only when it differs from its default, so a view with only
 * group_id and name set sends two fields.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace group
{
  [Serializable, ProtoContract(Name=@"GroupView")]
  public class GroupView : IExtensible
  {
    /// <summary>
    /// A long rather than an int, the same type as group_id in the other group messages.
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
    private int _level = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// member_number and member_max are independent ints. Nothing here ties them together, so a
    /// member_number above member_max is carried as is.
    /// </summary>
    private int _member_number = default(int);
    [ProtoMember(4, IsRequired = false, Name=@"member_number", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int member_number
    {
      get { return _member_number; }
      set { _member_number = value; }
    }
    private int _member_max = default(int);
    [ProtoMember(5, IsRequired = false, Name=@"member_max", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int member_max
    {
      get { return _member_max; }
      set { _member_max = value; }
    }
    private string _notice = string.Empty;
    [ProtoMember(6, IsRequired = false, Name=@"notice", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string notice
    {
      get { return _notice; }
      set { _notice = value; }
    }
    /// <summary>
    /// Only true is ever written; false and an absent field both read as false.
    /// </summary>
    private bool _already = default(bool);
    [ProtoMember(7, IsRequired = false, Name=@"already", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool already
    {
      get { return _already; }
      set { _already = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
