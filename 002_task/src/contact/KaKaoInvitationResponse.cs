/*
 * Response holding the ints max_invitation and already_invitation, plus two repeated lists:
 * GiftInfo entries (defined in this class) and FriendsInfo entries. The lists are never null and
 * write nothing when empty; the ints write nothing when zero.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace contact
{
  [Serializable, ProtoContract(Name=@"KaKaoInvitationResponse")]
  public class KaKaoInvitationResponse : IExtensible
  {
    /// <summary>
    /// Tag 1. Nothing here keeps already_invitation at or below max_invitation.
    /// </summary>
    private int _max_invitation = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"max_invitation", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int max_invitation
    {
      get { return _max_invitation; }
      set { _max_invitation = value; }
    }
    /// <summary>
    /// Elements are the nested GiftInfo below, each written as a length-delimited entry with key
    /// 12.
    /// </summary>
    private readonly List<GiftInfo> _gift = new List<GiftInfo>();
    [ProtoMember(2, Name=@"gift", DataFormat = DataFormat.Default)]
    public List<GiftInfo> gift
    {
      get { return _gift; }
    }
    /// <summary>
    /// Only tag 3 (key 1A) is sent, not the name, so renaming the property does not change the
    /// bytes.
    /// </summary>
    private readonly List<FriendsInfo> _inviation_role = new List<FriendsInfo>();
    [ProtoMember(3, Name=@"inviation_role", DataFormat = DataFormat.Default)]
    public List<FriendsInfo> inviation_role
    {
      get { return _inviation_role; }
    }
    /// <summary>
    /// Declared after the lists but on tag 4; serialization follows tag order, not declaration
    /// order.
    /// </summary>
    private int _already_invitation = default(int);
    [ProtoMember(4, IsRequired = false, Name=@"already_invitation", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int already_invitation
    {
      get { return _already_invitation; }
      set { _already_invitation = value; }
    }
    /// <summary>
    /// Nested message holding a single int, number, under tag 1; zero is omitted.
    /// </summary>
    [Serializable, ProtoContract(Name=@"GiftInfo")]
    public class GiftInfo : IExtensible
    {
      private int _number = default(int);
      [ProtoMember(1, IsRequired = false, Name=@"number", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int number
      {
        get { return _number; }
        set { _number = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Holds extra fields for the outer message only, separately from those kept in each GiftInfo.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
