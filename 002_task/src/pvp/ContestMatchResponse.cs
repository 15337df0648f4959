/*
 * A protobuf message with one optional int in field 1, named second, encoded as a plain varint. A
 * zero is left off the wire and reads back as zero, and a negative value takes ten bytes.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pvp
{
  [Serializable, ProtoContract(Name=@"ContestMatchResponse")]
  public class ContestMatchResponse : IExtensible
  {
    private int _second = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"second", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int second
    {
      get { return _second; }
      set { _second = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
