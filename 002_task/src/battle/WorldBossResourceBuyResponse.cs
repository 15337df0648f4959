/*
 * Pairs a gift.ActivityType enum under tag 1 with an int value under tag 2, both as optional plain
 * varints.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace battle
{
  [Serializable, ProtoContract(Name=@"WorldBossResourceBuyResponse")]
  public class WorldBossResourceBuyResponse : IExtensible
  {
    private gift.ActivityType _type = gift.ActivityType.Default;
    [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(gift.ActivityType.Default)]
    public gift.ActivityType type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Inside this property's setter, the keyword value is the incoming argument, not the property
    /// itself. That is why the setter assigns _value = value without recursing.
    /// </summary>
    private int _value = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = DataFormat.TwosComplement)]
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
