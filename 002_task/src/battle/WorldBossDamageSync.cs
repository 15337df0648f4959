/*
 * Holds a repeated list of DamageInfo rows, each with a string nickname, a long damage and an int
 * percent. The outer message writes each row under tag 1 as a length-prefixed submessage. The tags
 * 1 to 3 inside DamageInfo are independent of the outer ones.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace battle
{
  [Serializable, ProtoContract(Name=@"WorldBossDamageSync")]
  public class WorldBossDamageSync : IExtensible
  {
    /// <summary>
    /// The list is readonly and has only a getter, so callers fill it with Add. Decoding appends
    /// rows in wire order, so rows read back in the order the sender built them.
    /// </summary>
    private readonly List<DamageInfo> _list = new List<DamageInfo>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<DamageInfo> list
    {
      get { return _list; }
    }
    [Serializable, ProtoContract(Name=@"DamageInfo")]
    public class DamageInfo : IExtensible
    {
      /// <summary>
      /// Defaults to an empty string rather than null, so a row without tag 1 reads back with an
      /// empty nickname.
      /// </summary>
      private string _nickname = "";
      [ProtoMember(1, IsRequired = false, Name=@"nickname", DataFormat = DataFormat.Default)]
      [DefaultValue("")]
      public string nickname
      {
        get { return _nickname; }
        set { _nickname = value; }
      }
      private long _damage = default(long);
      [ProtoMember(2, IsRequired = false, Name=@"damage", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(long))]
      public long damage
      {
        get { return _damage; }
        set { _damage = value; }
      }
      private int _percent = default(int);
      [ProtoMember(3, IsRequired = false, Name=@"percent", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int percent
      {
        get { return _percent; }
        set { _percent = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
