/*
 * A message with no declared fields; it serializes to zero bytes unless unknown fields were
 * captured in extensionObject.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace potion
{
  [Serializable, ProtoContract(Name=@"UsePotion")]
  public class UsePotion : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
