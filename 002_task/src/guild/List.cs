/*
 * Declares the field-less List contract; serializing writes no bytes, and unrecognized fields land
 * in extensionObject.
 */
using ProtoBuf;
using System;
namespace guild
{
  [Serializable, ProtoContract(Name=@"List")]
  public class List : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
