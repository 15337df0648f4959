/*
 * A protobuf-net message with an int time at tag 1, a repeated list of nested DigInfo entries at
 * tag 2 and a bool can_receive at tag 3. Each DigInfo carries five optional scalars of its own.
 * Scalars equal to their defaults are omitted at both levels, and the list is written as one
 * length-prefixed submessage per entry.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pet
{
  [Serializable, ProtoContract(Name=@"FindDigResponse")]
  public class FindDigResponse : IExtensible
  {
    /// <summary>
    /// A time of 0 is the default and is not written, so a reader sees 0 both when zero was sent
    /// and when tag 1 is missing.
    /// </summary>
    private int _time = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"time", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int time
    {
      get { return _time; }
      set { _time = value; }
    }
    /// <summary>
    /// Getter-only and filled in place on read. An empty list adds no bytes, so having no digs and
    /// having the field absent look identical.
    /// </summary>
    private readonly List<DigInfo> _digs = new List<DigInfo>();
    [ProtoMember(2, Name=@"digs", DataFormat = DataFormat.Default)]
    public List<DigInfo> digs
    {
      get { return _digs; }
    }
    /// <summary>
    /// False is the default and is not written; a reader that finds no tag 3 gets false.
    /// </summary>
    private bool _can_receive = default(bool);
    [ProtoMember(3, IsRequired = false, Name=@"can_receive", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool can_receive
    {
      get { return _can_receive; }
      set { _can_receive = value; }
    }
    /// <summary>
    /// A nested message type whose tags 1 to 5 are scoped to DigInfo, so they do not clash with the
    /// outer message's tags 1 to 3.
    /// </summary>
    [Serializable, ProtoContract(Name=@"DigInfo")]
    public class DigInfo : IExtensible
    {
      private int _pet_id = default(int);
      [ProtoMember(1, IsRequired = false, Name=@"pet_id", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int pet_id
      {
        get { return _pet_id; }
        set { _pet_id = value; }
      }
      private int _quality = default(int);
      [ProtoMember(2, IsRequired = false, Name=@"quality", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int quality
      {
        get { return _quality; }
        set { _quality = value; }
      }
      private int _combat = default(int);
      [ProtoMember(3, IsRequired = false, Name=@"combat", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int combat
      {
        get { return _combat; }
        set { _combat = value; }
      }
      /// <summary>
      /// An int varint, so a position such as 3 costs one byte after its key, and 0 is skipped
      /// entirely.
      /// </summary>
      private int _pet_position = default(int);
      [ProtoMember(4, IsRequired = false, Name=@"pet_position", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int pet_position
      {
        get { return _pet_position; }
        set { _pet_position = value; }
      }
      /// <summary>
      /// A false state is not written, so only true states appear on the wire for each entry.
      /// </summary>
      private bool _state = default(bool);
      [ProtoMember(5, IsRequired = false, Name=@"state", DataFormat = DataFormat.Default)]
      [DefaultValue(default(bool))]
      public bool state
      {
        get { return _state; }
        set { _state = value; }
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
