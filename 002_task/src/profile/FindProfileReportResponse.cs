/*
 * Returns nick_name as a string and career, level and vip as ints, fields 1 to 4; each field equal
 * to its default is skipped on write.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace profile
{
  [Serializable, ProtoContract(Name=@"FindProfileReportResponse")]
  public class FindProfileReportResponse : IExtensible
  {
    /// <summary>
    /// The field starts as string.Empty and the DefaultValue is "", so an empty name is not
    /// transmitted and an absent one reads back as empty rather than null.
    /// </summary>
    private string _nick_name = string.Empty;
    [ProtoMember(1, IsRequired = false, Name=@"nick_name", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string nick_name
    {
      get { return _nick_name; }
      set { _nick_name = value; }
    }
    private int _career = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"career", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int career
    {
      get { return _career; }
      set { _career = value; }
    }
    /// <summary>
    /// level and vip are written as varints; values below 128 take one byte after the tag, and 0 is
    /// omitted entirely.
    /// </summary>
    private int _level = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _vip = default(int);
    [ProtoMember(4, IsRequired = false, Name=@"vip", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int vip
    {
      get { return _vip; }
      set { _vip = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
