/*
 * Returns a list of CardInfo cards, a list of LuckyRole history entries, and two optional ints,
 * time and cost. The lists are repeated fields under tags 1 and 2, and each element is written as
 * its own length-delimited entry. An empty list writes nothing.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace lucky
{
  [Serializable, ProtoContract(Name=@"LuckyCardEnterResponse")]
  public class LuckyCardEnterResponse : IExtensible
  {
    /// <summary>
    /// The list is readonly and created here, so it is never null. The deserializer adds to it
    /// rather than replacing it, so reading into an instance that already holds cards appends to
    /// them.
    /// </summary>
    private readonly List<CardInfo> _cards = new List<CardInfo>();
    [ProtoMember(1, Name=@"cards", DataFormat = DataFormat.Default)]
    public List<CardInfo> cards
    {
      get { return _cards; }
    }
    private readonly List<LuckyRole> _history = new List<LuckyRole>();
    [ProtoMember(2, Name=@"history", DataFormat = DataFormat.Default)]
    public List<LuckyRole> history
    {
      get { return _history; }
    }
    private int _time = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"time", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int time
    {
      get { return _time; }
      set { _time = value; }
    }
    private int _cost = default(int);
    [ProtoMember(4, IsRequired = false, Name=@"cost", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int cost
    {
      get { return _cost; }
      set { _cost = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
