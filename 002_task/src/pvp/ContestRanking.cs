/*
 * A protobuf message with one optional int in field 1, named groupId, encoded as a plain varint. A
 * zero is omitted and reads back as zero, so a receiver cannot tell zero from absent.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pvp
{
  [Serializable, ProtoContract(Name=@"ContestRanking")]
  public class ContestRanking : IExtensible
  {
    private int _groupId = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"groupId", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int groupId
    {
      get { return _groupId; }
      set { _groupId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
