/*
 * Has no declared fields, so its body is empty on the wire; unknown fields read into it are kept
 * in extensionObject and written back out.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace potion
{
  [Serializable, ProtoContract(Name=@"UsePotionResponse")]
  public class UsePotionResponse : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
