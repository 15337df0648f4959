/*
 * Carries a single optional int member under tag 1 as a plain varint. When member is 0 nothing is
 * written, and a reader given an empty payload gets member as 0.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace battle
{
  [Serializable, ProtoContract(Name=@"WorldBossMemberSync")]
  public class WorldBossMemberSync : IExtensible
  {
    private int _member = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"member", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int member
    {
      get { return _member; }
      set { _member = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
