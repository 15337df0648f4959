/*
 * A field-less protobuf-net message; through IExtensible, unknown fields read into it are kept and
 * written back on serialization.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace wing
{
  [Serializable, ProtoContract(Name=@"WingUpgradeResponse")]
  public class WingUpgradeResponse : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
