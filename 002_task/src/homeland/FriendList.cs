/*
 * Defines a protobuf request with an int type under field 1 and a string var under field 2, both
 * skipped on the wire when zero or empty.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace homeland
{
  [Serializable, ProtoContract(Name=@"FriendList")]
  public class FriendList : IExtensible
  {
    private int _type = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Starts as the empty string, so an omitted field 2 decodes to empty rather than null.
    /// </summary>
    private string _var = string.Empty;
    [ProtoMember(2, IsRequired = false, Name=@"var", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string var
    {
      get { return _var; }
      set { _var = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
