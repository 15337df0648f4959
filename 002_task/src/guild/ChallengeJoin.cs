/*
 * Declares an empty protobuf contract; serializing it writes nothing, while unrecognized fields
 * read from a peer are stored in extensionObject.
 */
using ProtoBuf;
using System;
namespace guild
{
  [Serializable, ProtoContract(Name=@"ChallengeJoin")]
  public class ChallengeJoin : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
