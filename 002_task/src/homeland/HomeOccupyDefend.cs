/*
 * A request holding only a repeated list of int pets in field 1. Each id is written as its own
 * varint entry, and an empty list gives an empty message.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace homeland
{
  [Serializable, ProtoContract(Name=@"HomeOccupyDefend")]
  public class HomeOccupyDefend : IExtensible
  {
    private readonly List<int> _pets = new List<int>();
    [ProtoMember(1, Name=@"pets", DataFormat = DataFormat.TwosComplement)]
    public List<int> pets
    {
      get { return _pets; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
