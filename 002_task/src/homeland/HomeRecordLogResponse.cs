/*
 * Returns a role_id and a list of RecordLog entries as a protobuf-net message. Each entry is a
 * nested message with nine optional fields. The logs list is filled by appending through its
 * readonly getter, so entries keep the order they were written in.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace homeland
{
  [Serializable, ProtoContract(Name=@"HomeRecordLogResponse")]
  public class HomeRecordLogResponse : IExtensible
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
    /// An empty list writes nothing and reads back as an empty, non-null list. Each entry uses key
    /// byte 0x12, which is (2 &lt;&lt; 3) | 2.
    /// </summary>
    private readonly List<RecordLog> _logs = new List<RecordLog>();
    [ProtoMember(2, Name=@"logs", DataFormat = DataFormat.Default)]
    public List<RecordLog> logs
    {
      get { return _logs; }
    }
    /// <summary>
    /// Every field is optional and skipped at its default. An entry with all defaults is sent as a
    /// zero-length record but still occupies a place in logs.
    /// </summary>
    [Serializable, ProtoContract(Name=@"RecordLog")]
    public class RecordLog : IExtensible
    {
      private int _id = default(int);
      [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int id
      {
        get { return _id; }
        set { _id = value; }
      }
      /// <summary>
      /// type and param are plain ints, and the code maps neither to named values. 0 is both the
      /// default and what an absent field reads as.
      /// </summary>
      private int _type = default(int);
      [ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int type
      {
        get { return _type; }
        set { _type = value; }
      }
      private long _role_id = default(long);
      [ProtoMember(3, IsRequired = false, Name=@"role_id", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(long))]
      public long role_id
      {
        get { return _role_id; }
        set { _role_id = value; }
      }
      private string _nickname = string.Empty;
      [ProtoMember(4, IsRequired = false, Name=@"nickname", DataFormat = DataFormat.Default)]
      [DefaultValue("")]
      public string nickname
      {
        get { return _nickname; }
        set { _nickname = value; }
      }
      private int _param = default(int);
      [ProtoMember(5, IsRequired = false, Name=@"param", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int param
      {
        get { return _param; }
        set { _param = value; }
      }
      private int _created_at = default(int);
      [ProtoMember(6, IsRequired = false, Name=@"created_at", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int created_at
      {
        get { return _created_at; }
        set { _created_at = value; }
      }
      /// <summary>
      /// third_id and third_name are an independent long and string. Nothing here requires both to
      /// be set together.
      /// </summary>
      private long _third_id = default(long);
      [ProtoMember(7, IsRequired = false, Name=@"third_id", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(long))]
      public long third_id
      {
        get { return _third_id; }
        set { _third_id = value; }
      }
      private string _third_name = string.Empty;
      [ProtoMember(8, IsRequired = false, Name=@"third_name", DataFormat = DataFormat.Default)]
      [DefaultValue("")]
      public string third_name
      {
        get { return _third_name; }
        set { _third_name = value; }
      }
      /// <summary>
      /// The property is named value, so inside its own setter value means the incoming argument,
      /// while _value is the backing field.
      /// </summary>
      private int _value = default(int);
      [ProtoMember(9, IsRequired = false, Name=@"value", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int value
      {
        get { return _value; }
        set { _value = value; }
      }
      /// <summary>
      /// Stays null until needed and then keeps unrecognised fields of each log entry across a read
      /// and rewrite.
      /// </summary>
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
