/*
 * Message carrying a single npc_id in field 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace dialogue
{
  [Serializable, ProtoContract(Name=@"DialogueNPC")]
  public class DialogueNPC : IExtensible
  {
    /// <summary>
    /// Sent as a plain varint. An id of 0 equals the default and is not sent, so the receiver sees
    /// 0 either way.
    /// </summary>
    private int _npc_id = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"npc_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int npc_id
    {
      get { return _npc_id; }
      set { _npc_id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
