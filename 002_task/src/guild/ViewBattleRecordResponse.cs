/*
 * Defines a protobuf reply listing Record entries, each a per-role row of role_id, nickname,
 * level, score, attack_times and defense_times. Decoding appends one Record per occurrence of
 * field 1 to the get-only record list and fills each Record's fields by number, so their order on
 * the wire does not matter. Scalars are varint-encoded and dropped when zero or empty.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace guild
{
  [Serializable, ProtoContract(Name=@"ViewBattleRecordResponse")]
  public class ViewBattleRecordResponse : IExtensible
  {
    /// <summary>
    /// Never null and never replaced; an empty list sends nothing, so a reader cannot tell an empty
    /// history from an omitted one.
    /// </summary>
    private readonly List<Record> _record = new List<Record>();
    [ProtoMember(1, Name=@"record", DataFormat = DataFormat.Default)]
    public List<Record> record
    {
      get { return _record; }
    }
    [Serializable, ProtoContract(Name=@"Record")]
    public class Record : IExtensible
    {
      /// <summary>
      /// 64-bit varint: a negative role_id would take ten bytes, and zero is skipped as the
      /// default.
      /// </summary>
      private long _role_id = default(long);
      [ProtoMember(1, IsRequired = false, Name=@"role_id", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(long))]
      public long role_id
      {
        get { return _role_id; }
        set { _role_id = value; }
      }
      /// <summary>
      /// Initialized to the empty string so an absent field 2 reads as empty instead of null.
      /// </summary>
      private string _nickname = string.Empty;
      [ProtoMember(2, IsRequired = false, Name=@"nickname", DataFormat = DataFormat.Default)]
      [DefaultValue("")]
      public string nickname
      {
        get { return _nickname; }
        set { _nickname = value; }
      }
      private int _level = default(int);
      [ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int level
      {
        get { return _level; }
        set { _level = value; }
      }
      private int _score = default(int);
      [ProtoMember(4, IsRequired = false, Name=@"score", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int score
      {
        get { return _score; }
        set { _score = value; }
      }
      /// <summary>
      /// attack_times and defense_times sit at fields 5 and 6; renumbering either breaks decoding
      /// by peers that use the current numbers.
      /// </summary>
      private int _attack_times = default(int);
      [ProtoMember(5, IsRequired = false, Name=@"attack_times", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int attack_times
      {
        get { return _attack_times; }
        set { _attack_times = value; }
      }
      private int _defense_times = default(int);
      [ProtoMember(6, IsRequired = false, Name=@"defense_times", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int defense_times
      {
        get { return _defense_times; }
        set { _defense_times = value; }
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
