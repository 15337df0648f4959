/*
 * Sends a 64-bit role_id and an int label under tags 1 and 2.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pve
{
  [Serializable, ProtoContract(Name=@"InviteJoinMatchRoom")]
  public class InviteJoinMatchRoom : IExtensible
  {
    private long _role_id = default(long);
    /// <summary>
    /// A role_id of 0 is omitted on the wire and reads back as 0.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"role_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long role_id
    {
      get { return _role_id; }
      set { _role_id = value; }
    }
    private int _label = default(int);
    /// <summary>
    /// label is an int here, unlike the string label of JoinRoom and CrysisJoinRoom, so values
    /// cannot be passed between them without conversion.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name=@"label", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int label
    {
      get { return _label; }
      set { _label = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
