/*
 * Message with int rank, long role_id, string role_name and long hurt on tags 1 to 4, used both
 * for the EnterLimitResponse list entries and for its self field. Its tags 1 to 3 differ from
 * HurtInfo's, so the two types are not interchangeable on the wire.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace challengelimit
{
  [Serializable, ProtoContract(Name=@"RankInfo")]
  public class RankInfo : IExtensible
  {
    private int _rank = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"rank", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    /// <summary>
    /// role_id sits on tag 2 here, but on tag 1 in HurtInfo.
    /// </summary>
    private long _role_id = default(long);
    [ProtoMember(2, IsRequired = false, Name=@"role_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long role_id
    {
      get { return _role_id; }
      set { _role_id = value; }
    }
    /// <summary>
    /// Defaults to an empty string, not null; an empty name is omitted from the bytes.
    /// </summary>
    private string _role_name = "";
    [ProtoMember(3, IsRequired = false, Name=@"role_name", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string role_name
    {
      get { return _role_name; }
      set { _role_name = value; }
    }
    /// <summary>
    /// Long on tag 4, key 20; a value of 0 is not written.
    /// </summary>
    private long _hurt = default(long);
    [ProtoMember(4, IsRequired = false, Name=@"hurt", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long hurt
    {
      get { return _hurt; }
      set { _hurt = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
