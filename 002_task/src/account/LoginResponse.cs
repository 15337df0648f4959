/*
 * A protobuf-net message with an int account_id, a bool gm and a long lockedAt as optional fields
 * 1 to 3.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace account
{
  [Serializable, ProtoContract(Name=@"LoginResponse")]
  public class LoginResponse : IExtensible
  {
    private int _account_id = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"account_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int account_id
    {
      get { return _account_id; }
      set { _account_id = value; }
    }
    private bool _gm = default(bool);
    /// <summary>
    /// False matches the DefaultValue and is not written, so a message without field 2 reads as
    /// false.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name=@"gm", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool gm
    {
      get { return _gm; }
      set { _gm = value; }
    }
    private long _lockedAt = default(long);
    /// <summary>
    /// Sent as a signed varint. 0 is the default, so it is not written, and a missing field also
    /// reads as 0.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name=@"lockedAt", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long lockedAt
    {
      get { return _lockedAt; }
      set { _lockedAt = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
