/*
 * Message carrying a list of per-role report rows. Each Info row is a length-prefixed nested
 * message under tag 1 with seven optional fields. The list is read-only and created with the
 * object, so deserializing appends rows and an empty report writes nothing. Rows keep the order
 * they were added in, and nothing here sorts them by ranking or score.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pvp
{
  [Serializable, ProtoContract(Name=@"ChaosFinalReport")]
  public class ChaosFinalReport : IExtensible
  {
    /// <summary>
    /// Appended to through the getter on read, so reusing an instance for a second deserialize
    /// accumulates rows.
    /// </summary>
    private readonly List<Info> _list = new List<Info>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<Info> list
    {
      get { return _list; }
    }
    /// <summary>
    /// Row type with all fields optional. Zero counters, an empty nickname and false are omitted on
    /// the wire, so a row for a role with no activity may encode as just its role id.
    /// </summary>
    [Serializable, ProtoContract(Name=@"Info")]
    public class Info : IExtensible
    {
      private long _role_id = default(long);
      [ProtoMember(1, IsRequired = false, Name=@"role_id", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(long))]
      public long role_id
      {
        get { return _role_id; }
        set { _role_id = value; }
      }
      /// <summary>
      /// An int that nothing here checks for uniqueness or order. A ranking of 0 is omitted and
      /// reads back as 0.
      /// </summary>
      private int _ranking = default(int);
      [ProtoMember(2, IsRequired = false, Name=@"ranking", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int ranking
      {
        get { return _ranking; }
        set { _ranking = value; }
      }
      private string _nickname = "";
      [ProtoMember(3, IsRequired = false, Name=@"nickname", DataFormat = DataFormat.Default)]
      [DefaultValue("")]
      public string nickname
      {
        get { return _nickname; }
        set { _nickname = value; }
      }
      /// <summary>
      /// kills, dead and score are independent values. This type computes none of them from the
      /// others.
      /// </summary>
      private int _kills = default(int);
      [ProtoMember(4, IsRequired = false, Name=@"kills", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int kills
      {
        get { return _kills; }
        set { _kills = value; }
      }
      private int _dead = default(int);
      [ProtoMember(5, IsRequired = false, Name=@"dead", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int dead
      {
        get { return _dead; }
        set { _dead = value; }
      }
      private int _score = default(int);
      [ProtoMember(6, IsRequired = false, Name=@"score", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int score
      {
        get { return _score; }
        set { _score = value; }
      }
      private bool _in = default(bool);
      [ProtoMember(7, IsRequired = false, Name=@"in", DataFormat = DataFormat.Default)]
      [DefaultValue(default(bool))]
      public bool @in
      {
        get { return _in; }
        set { _in = value; }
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
