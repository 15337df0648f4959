/*
 * Carries a repeated list of CardInfo submessages under tag 1, one length-prefixed entry per card
 * in list order. Decoding appends the entries to the readonly list.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace card
{
  [Serializable, ProtoContract(Name=@"FindCardInfoResponse")]
  public class FindCardInfoResponse : IExtensible
  {
    private readonly List<CardInfo> _list = new List<CardInfo>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<CardInfo> list
    {
      get { return _list; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
