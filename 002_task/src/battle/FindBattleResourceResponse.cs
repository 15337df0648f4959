/*
 * A protobuf-net message carrying a single int, value, as optional field 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace battle
{
  [Serializable, ProtoContract(Name=@"FindBattleResourceResponse")]
  public class FindBattleResourceResponse : IExtensible
  {
    private int _value = default(int);
    /// <summary>
    /// Written as a signed varint. 0 is skipped, so a missing field and a 0 both read as 0.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"value", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int value
    {
      get { return _value; }
      set { _value = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
