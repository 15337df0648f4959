/*
 * Message with no fields, so it serializes to zero bytes; any fields a peer sends are kept in
 * extensionObject so they round-trip.
 */
using ProtoBuf;
using System;
namespace card
{
  [Serializable, ProtoContract(Name=@"FindCardTemp")]
  public class FindCardTemp : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
