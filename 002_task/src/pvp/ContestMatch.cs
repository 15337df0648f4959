/*
 * A protobuf message with one optional boolean in field 1, named match. It defaults to false, so a
 * false value is not written and a receiver reads a missing field as false.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pvp
{
  [Serializable, ProtoContract(Name=@"ContestMatch")]
  public class ContestMatch : IExtensible
  {
    private bool _match = default(bool);
    [ProtoMember(1, IsRequired = false, Name=@"match", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool match
    {
      get { return _match; }
      set { _match = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
