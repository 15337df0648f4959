/*
 * An empty protobuf message with no fields. The extension object keeps any unknown fields met
 * while reading, so they are written back out unchanged.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pvp
{
  [Serializable, ProtoContract(Name=@"ContestLeaveResponse")]
  public class ContestLeaveResponse : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
