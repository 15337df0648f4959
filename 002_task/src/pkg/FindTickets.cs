/*
 * An empty message with no fields; only unknown fields received on the wire are retained, in
 * extensionObject.
 */
using ProtoBuf;
using System;
namespace pkg
{
  [Serializable, ProtoContract(Name=@"FindTickets")]
  public class FindTickets : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
