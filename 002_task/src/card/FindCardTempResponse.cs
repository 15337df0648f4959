/*
 * Response carrying two repeated fields: card ids as plain varints under tag 1, and BanquetsInfo
 * messages under tag 2.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace card
{
  [Serializable, ProtoContract(Name=@"FindCardTempResponse")]
  public class FindCardTempResponse : IExtensible
  {
    /// <summary>
    /// The list is getter-only and initialized, so it is never null, and decoding appends to it.
    /// Elements are unpacked, so ids 3 and 4 go out as 08 03 08 04.
    /// </summary>
    private readonly List<int> _card_ids = new List<int>();
    [ProtoMember(1, Name=@"card_ids", DataFormat = DataFormat.TwosComplement)]
    public List<int> card_ids
    {
      get { return _card_ids; }
    }
    /// <summary>
    /// Each BanquetsInfo is written as its own length-delimited entry with key 12; an empty list
    /// adds no bytes.
    /// </summary>
    private readonly List<BanquetsInfo> _banquets_list = new List<BanquetsInfo>();
    [ProtoMember(2, Name=@"banquets_list", DataFormat = DataFormat.Default)]
    public List<BanquetsInfo> banquets_list
    {
      get { return _banquets_list; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
