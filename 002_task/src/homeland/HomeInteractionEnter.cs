/*
 * Declares a field-less protobuf request; its encoded body is empty, and unrecognized incoming
 * fields are stored in extensionObject.
 */
using ProtoBuf;
using System;
namespace homeland
{
  [Serializable, ProtoContract(Name=@"HomeInteractionEnter")]
  public class HomeInteractionEnter : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
