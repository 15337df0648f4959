/*
 * An empty protobuf message with no fields. The private extension object stores unknown fields met
 * while reading, so a newer sender's extra data is kept when the message is re-serialized.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pvp
{
  [Serializable, ProtoContract(Name=@"ChaosLeaveResponse")]
  public class ChaosLeaveResponse : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
