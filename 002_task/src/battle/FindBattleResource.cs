/*
 * A protobuf-net message carrying only a gift.ActivityType as optional field 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace battle
{
  [Serializable, ProtoContract(Name=@"FindBattleResource")]
  public class FindBattleResource : IExtensible
  {
    private gift.ActivityType _type = gift.ActivityType.Default;
    /// <summary>
    /// Sent as the enum's integer value. ActivityType.Default is skipped on write, so an empty
    /// message and one naming Default read the same.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(gift.ActivityType.Default)]
    public gift.ActivityType type
    {
      get { return _type; }
      set { _type = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
