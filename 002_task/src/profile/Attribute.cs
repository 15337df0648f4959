/*
 * An empty message in the profile namespace; its only state is extensionObject, which holds
 * unrecognised fields.
 */
using ProtoBuf;
using System;
namespace profile
{
  [Serializable, ProtoContract(Name=@"Attribute")]
  public class Attribute : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
