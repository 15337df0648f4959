/*
 * An empty protobuf-net message: it declares no fields, so any fields it receives survive only in
 * its extension object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace wing
{
  [Serializable, ProtoContract(Name=@"WingUpgrade")]
  public class WingUpgrade : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
