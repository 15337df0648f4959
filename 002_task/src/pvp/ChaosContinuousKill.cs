/*
 * Message with three optional fields: a 64-bit role id at tag 1, a nickname at tag 2 and an int
 * count at tag 3. Each field is left off the wire at its default (0 or an empty string), and
 * unknown fields are kept in the extension store.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pvp
{
  [Serializable, ProtoContract(Name=@"ChaosContinuousKill")]
  public class ChaosContinuousKill : IExtensible
  {
    /// <summary>
    /// A negative id would take ten bytes as a varint, and 0 is omitted.
    /// </summary>
    private long _role_id = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"role_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long role_id
    {
      get { return _role_id; }
      set { _role_id = value; }
    }
    /// <summary>
    /// Defaults to an empty string, so a missing tag 2 reads back as "" rather than null.
    /// </summary>
    private string _nickname = "";
    [ProtoMember(2, IsRequired = false, Name=@"nickname", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string nickname
    {
      get { return _nickname; }
      set { _nickname = value; }
    }
    /// <summary>
    /// An int with no bound enforced here. A count of 0 is omitted and reads back as 0.
    /// </summary>
    private int _number = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"number", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int number
    {
      get { return _number; }
      set { _number = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
