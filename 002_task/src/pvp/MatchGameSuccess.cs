/*
 * A message with no fields: it encodes to zero bytes, and unknown fields read from the wire stay
 * in the extension object so they can be written again.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pvp
{
  [Serializable, ProtoContract(Name=@"MatchGameSuccess")]
  public class MatchGameSuccess : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
