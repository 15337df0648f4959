/*
 * A request pairing a target role_id (field 1, varint) with a message string (field 2,
 * length-prefixed UTF-8).
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace homeland
{
  [Serializable, ProtoContract(Name=@"HomeMessageWrite")]
  public class HomeMessageWrite : IExtensible
  {
    private long _role_id = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"role_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long role_id
    {
      get { return _role_id; }
      set { _role_id = value; }
    }
    /// <summary>
    /// A null message is left off the wire just like an empty string. The receiver then reads back
    /// the string.Empty initialiser, not null.
    /// </summary>
    private string _message = string.Empty;
    [ProtoMember(2, IsRequired = false, Name=@"message", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string message
    {
      get { return _message; }
      set { _message = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
