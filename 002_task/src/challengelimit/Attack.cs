/*
 * Message with no fields, so it serializes to zero bytes; fields received from a peer survive only
 * through extensionObject.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace challengelimit
{
  [Serializable, ProtoContract(Name=@"Attack")]
  public class Attack : IExtensible
  {
    /// <summary>
    /// Stays null until a field this class lacks arrives, or until an extension is requested with
    /// createIfMissing true.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
