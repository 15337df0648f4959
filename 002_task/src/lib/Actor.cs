/*
 * Encodes an actor as a protobuf message with a 64-bit id and a kind. Both fields are marked
 * required, so the serializer writes them even when they are zero. Unknown fields read from a peer
 * are held in the extension object and written back out.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace lib
{
  [Serializable, ProtoContract(Name=@"Actor")]
  public class Actor : IExtensible
  {
    private long _id;
    [ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    private Actor.Type _type;
    [ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    public Actor.Type type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Only the explicit numbers 1 to 3 go on the wire. Renumbering a member changes how peers
    /// decode tag 2.
    /// </summary>
    [ProtoContract(Name=@"Type")]
    public enum Type
    {
      [ProtoEnum(Name=@"PLAYER", Value=1)]
      PLAYER = 1,
      [ProtoEnum(Name=@"PET", Value=2)]
      PET = 2,
      [ProtoEnum(Name=@"AIPLAYER", Value=3)]
      AIPLAYER = 3
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
