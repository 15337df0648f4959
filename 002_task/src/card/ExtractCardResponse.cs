/*
 * Returns a repeated int card_ids under tag 1, with each element written as its own unpacked
 * varint. An empty list produces zero bytes and decodes back as an empty list.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace card
{
  [Serializable, ProtoContract(Name=@"ExtractCardResponse")]
  public class ExtractCardResponse : IExtensible
  {
    private readonly List<int> _card_ids = new List<int>();
    [ProtoMember(1, Name=@"card_ids", DataFormat = DataFormat.TwosComplement)]
    public List<int> card_ids
    {
      get { return _card_ids; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
