/*
 * A protobuf-net message carrying a timestamp as field 1 and a modify flag as field 2, both
 * optional.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace account
{
  [Serializable, ProtoContract(Name=@"AccountBindInfoResponse")]
  public class AccountBindInfoResponse : IExtensible
  {
    private long _timestamp = default(long);
    /// <summary>
    /// Sent as a signed varint. protobuf-net skips values equal to the DefaultValue, so 0 is not
    /// written, and an absent field also reads as 0.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"timestamp", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long timestamp
    {
      get { return _timestamp; }
      set { _timestamp = value; }
    }
    private bool _modify = default(bool);
    [ProtoMember(2, IsRequired = false, Name=@"modify", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool modify
    {
      get { return _modify; }
      set { _modify = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
