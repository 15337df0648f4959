/*
 * A protobuf message with two optional strings and one int: nickname in field 1, target_nickname
 * in field 2 and number in field 3. Strings default to the empty string and the int defaults to
 * zero. Default values are not written.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pvp
{
  [Serializable, ProtoContract(Name=@"ChaosStopKill")]
  public class ChaosStopKill : IExtensible
  {
    /// <summary>
    /// Initialized to the empty string, so an absent field reads as empty rather than null.
    /// protobuf-net writes nothing for a null string.
    /// </summary>
    private string _nickname = "";
    [ProtoMember(1, IsRequired = false, Name=@"nickname", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string nickname
    {
      get { return _nickname; }
      set { _nickname = value; }
    }
    private string _target_nickname = "";
    [ProtoMember(2, IsRequired = false, Name=@"target_nickname", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string target_nickname
    {
      get { return _target_nickname; }
      set { _target_nickname = value; }
    }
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
