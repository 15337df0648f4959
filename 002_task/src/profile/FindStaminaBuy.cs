/*
 * An empty request body with no fields; its only member keeps unknown incoming fields for
 * re-serialization.
 */
using ProtoBuf;
using System;
namespace profile
{
  [Serializable, ProtoContract(Name=@"FindStaminaBuy")]
  public class FindStaminaBuy : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
