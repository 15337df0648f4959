/*
 * An empty protobuf-net message named BattleScore; any fields it receives are kept in its
 * extension object.
 */
using ProtoBuf;
using System;
namespace profile
{
  [Serializable, ProtoContract(Name=@"BattleScore")]
  public class BattleScore : IExtensible
  {
    private IExtension extensionObject;
    /// <summary>
    /// protobuf-net creates the extension store here on demand when createIfMissing is true.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
