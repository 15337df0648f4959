/*
 * Fieldless protobuf message that writes zero bytes. Any unknown fields a peer sends are kept in
 * the extension object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace lucky
{
  [Serializable, ProtoContract(Name=@"LuckyCardReset")]
  public class LuckyCardReset : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
