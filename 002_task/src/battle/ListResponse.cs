/*
 * A protobuf-net message returning a banners string as field 1 and a repeated list of nested
 * Detail messages as field 2. Each Detail carries an id, a repeated open_time of ints, a level,
 * value1, a join flag and escape_time, all optional. Both lists are read-only properties created
 * empty, so protobuf-net fills them by adding entries rather than replacing the list.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace battle
{
  [Serializable, ProtoContract(Name=@"ListResponse")]
  public class ListResponse : IExtensible
  {
    private string _banners = "";
    [ProtoMember(1, IsRequired = false, Name=@"banners", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string banners
    {
      get { return _banners; }
      set { _banners = value; }
    }
    private readonly List<Detail> _battles = new List<Detail>();
    /// <summary>
    /// There is no setter, so deserializing appends each Detail it reads. Merging into an instance
    /// that already holds battles adds to them, and an empty list writes nothing.
    /// </summary>
    [ProtoMember(2, Name=@"battles", DataFormat = DataFormat.Default)]
    public List<Detail> battles
    {
      get { return _battles; }
    }
    [Serializable, ProtoContract(Name=@"Detail")]
    public class Detail : IExtensible
    {
      private int _id = default(int);
      [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int id
      {
        get { return _id; }
        set { _id = value; }
      }
      private readonly List<int> _open_time = new List<int>();
      /// <summary>
      /// Not marked packed, so each int goes out with its own field 2 tag, and a reader keeps them
      /// in the order written.
      /// </summary>
      [ProtoMember(2, Name=@"open_time", DataFormat = DataFormat.TwosComplement)]
      public List<int> open_time
      {
        get { return _open_time; }
      }
      private int _level = default(int);
      [ProtoMember(3, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int level
      {
        get { return _level; }
        set { _level = value; }
      }
      private int _value1 = default(int);
      [ProtoMember(4, IsRequired = false, Name=@"value1", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int value1
      {
        get { return _value1; }
        set { _value1 = value; }
      }
      private bool _join = default(bool);
      /// <summary>
      /// False matches the default and is not written, so an entry without field 5 reads as false.
      /// </summary>
      [ProtoMember(5, IsRequired = false, Name=@"join", DataFormat = DataFormat.Default)]
      [DefaultValue(default(bool))]
      public bool join
      {
        get { return _join; }
        set { _join = value; }
      }
      private int _escape_time = default(int);
      [ProtoMember(6, IsRequired = false, Name=@"escape_time", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int escape_time
      {
        get { return _escape_time; }
        set { _escape_time = value; }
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
