/*
 * Sends two 64-bit ids, monster_id and target_role_id, as varint fields 1 and 2; a 0 in either one
 * is not written and reads back as 0.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pve
{
  [Serializable, ProtoContract(Name=@"ChangeTarget")]
  public class ChangeTarget : IExtensible
  {
    private long _monster_id = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"monster_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long monster_id
    {
      get { return _monster_id; }
      set { _monster_id = value; }
    }
    /// <summary>
    /// The two ids are separate fields; the message itself does not link them or check that either
    /// refers to anything.
    /// </summary>
    private long _target_role_id = default(long);
    [ProtoMember(2, IsRequired = false, Name=@"target_role_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long target_role_id
    {
      get { return _target_role_id; }
      set { _target_role_id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
