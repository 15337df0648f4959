/*
 * Defines an empty protobuf reply contract; its encoded body is empty and extensionObject retains
 * any unknown fields.
 */
using ProtoBuf;
using System;
namespace guild
{
  [Serializable, ProtoContract(Name=@"LeaveResponse")]
  public class LeaveResponse : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
