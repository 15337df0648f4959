/*
 * A protobuf-net message with one int count field and an extension object for undeclared fields.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace raid
{
  [Serializable, ProtoContract(Name=@"RaidLoadingSuccess")]
  public class RaidLoadingSuccess : IExtensible
  {
    private int _request_size = default(int);
    /// <summary>
    /// Zero is the default and is not written; a negative value, as a plain varint, costs ten
    /// bytes.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"request_size", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int request_size
    {
      get { return _request_size; }
      set { _request_size = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
