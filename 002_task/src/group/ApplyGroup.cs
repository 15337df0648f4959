/*
 * Protobuf message carrying one long group_id in field 1 as a varint. A group_id of 0 equals the
 * default and is left off the wire, reading back as 0.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace group
{
  [Serializable, ProtoContract(Name=@"ApplyGroup")]
  public class ApplyGroup : IExtensible
  {
    private long _group_id = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"group_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long group_id
    {
      get { return _group_id; }
      set { _group_id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
