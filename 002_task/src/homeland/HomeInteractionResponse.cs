/*
 * Defines a protobuf reply with an int type at field 1 and a string target_name at field 2, both
 * omitted from the wire when zero or empty.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace homeland
{
  [Serializable, ProtoContract(Name=@"HomeInteractionResponse")]
  public class HomeInteractionResponse : IExtensible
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
    /// Starts as the empty string, so an absent target_name decodes as empty rather than null.
    /// </summary>
    private string _target_name = string.Empty;
    [ProtoMember(2, IsRequired = false, Name=@"target_name", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string target_name
    {
      get { return _target_name; }
      set { _target_name = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
