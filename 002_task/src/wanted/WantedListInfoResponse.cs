/*
 * A protobuf-net message bundling a list of records, a RoleInfo with rank, win and lose counts,
 * several int counters, equipment and a wing id. Inside this class, RoleInfo and Record bind to
 * the nested classes below, not to the raid RoleInfo. Every field is either optional or a
 * read-only list, so a fresh instance encodes to zero bytes.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace wanted
{
  [Serializable, ProtoContract(Name=@"WantedListInfoResponse")]
  public class WantedListInfoResponse : IExtensible
  {
    /// <summary>
    /// Read-only and never null; each decoded tag 1 entry is appended as a Record, and an empty
    /// list writes nothing.
    /// </summary>
    private readonly List<Record> _records = new List<Record>();
    [ProtoMember(1, Name=@"records", DataFormat = DataFormat.Default)]
    public List<Record> records
    {
      get { return _records; }
    }
    private RoleInfo _role_info = null;
    /// <summary>
    /// Null until set, and it stays null when absent on the wire, so readers must check it before
    /// reading rank, win or lose.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name=@"role_info", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public RoleInfo role_info
    {
      get { return _role_info; }
      set { _role_info = value; }
    }
    private int _history_ranking = default(int);
    /// <summary>
    /// history_ranking, challenge, escape_cooldown and fetch_reward are plain ints skipped at 0;
    /// this class gives no unit or range for them.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name=@"history_ranking", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int history_ranking
    {
      get { return _history_ranking; }
      set { _history_ranking = value; }
    }
    private int _challenge = default(int);
    [ProtoMember(4, IsRequired = false, Name=@"challenge", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int challenge
    {
      get { return _challenge; }
      set { _challenge = value; }
    }
    private int _escape_cooldown = default(int);
    [ProtoMember(5, IsRequired = false, Name=@"escape_cooldown", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int escape_cooldown
    {
      get { return _escape_cooldown; }
      set { _escape_cooldown = value; }
    }
    private int _fetch_reward = default(int);
    [ProtoMember(6, IsRequired = false, Name=@"fetch_reward", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int fetch_reward
    {
      get { return _fetch_reward; }
      set { _fetch_reward = value; }
    }
    private lib.EquipmentSummary _equipment = null;
    /// <summary>
    /// Shared lib.EquipmentSummary sub-message, null when not sent.
    /// </summary>
    [ProtoMember(7, IsRequired = false, Name=@"equipment", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public lib.EquipmentSummary equipment
    {
      get { return _equipment; }
      set { _equipment = value; }
    }
    private int _wing_id = default(int);
    /// <summary>
    /// A wing_id of 0 is not written and decodes as 0.
    /// </summary>
    [ProtoMember(8, IsRequired = false, Name=@"wing_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int wing_id
    {
      get { return _wing_id; }
      set { _wing_id = value; }
    }
    /// <summary>
    /// One record line: two strings, a win flag and two rank ints.
    /// </summary>
    [Serializable, ProtoContract(Name=@"Record")]
    public class Record : IExtensible
    {
      private string _attack = string.Empty;
      /// <summary>
      /// Both strings start as string.Empty and are written only when non-empty; a null assignment
      /// is also skipped.
      /// </summary>
      [ProtoMember(1, IsRequired = false, Name=@"attack", DataFormat = DataFormat.Default)]
      [DefaultValue("")]
      public string attack
      {
        get { return _attack; }
        set { _attack = value; }
      }
      private string _attacked = string.Empty;
      [ProtoMember(2, IsRequired = false, Name=@"attacked", DataFormat = DataFormat.Default)]
      [DefaultValue("")]
      public string attacked
      {
        get { return _attacked; }
        set { _attacked = value; }
      }
      private bool _is_win = default(bool);
      /// <summary>
      /// Only true is written.
      /// </summary>
      [ProtoMember(3, IsRequired = false, Name=@"is_win", DataFormat = DataFormat.Default)]
      [DefaultValue(default(bool))]
      public bool is_win
      {
        get { return _is_win; }
        set { _is_win = value; }
      }
      private int _origin_rank = default(int);
      /// <summary>
      /// origin_rank and rank are stored side by side with no link; for origin 20 and rank 15, the
      /// difference of 5 is left to the reader.
      /// </summary>
      [ProtoMember(4, IsRequired = false, Name=@"origin_rank", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int origin_rank
      {
        get { return _origin_rank; }
        set { _origin_rank = value; }
      }
      private int _rank = default(int);
      [ProtoMember(5, IsRequired = false, Name=@"rank", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int rank
      {
        get { return _rank; }
        set { _rank = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Standing summary with rank, win and lose counts; all three are omitted at 0, so a role with
    /// all zero counts encodes to zero bytes.
    /// </summary>
    [Serializable, ProtoContract(Name=@"RoleInfo")]
    public class RoleInfo : IExtensible
    {
      private int _rank = default(int);
      [ProtoMember(1, IsRequired = false, Name=@"rank", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int rank
      {
        get { return _rank; }
        set { _rank = value; }
      }
      private int _win = default(int);
      /// <summary>
      /// Here win is an int count, unlike the bool win in FinishResponse and is_win in Record.
      /// </summary>
      [ProtoMember(2, IsRequired = false, Name=@"win", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int win
      {
        get { return _win; }
        set { _win = value; }
      }
      private int _lose = default(int);
      [ProtoMember(3, IsRequired = false, Name=@"lose", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int lose
      {
        get { return _lose; }
        set { _lose = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    private IExtension extensionObject;
    /// <summary>
    /// Extension store for the outer message; the nested Record and RoleInfo each keep their own.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
