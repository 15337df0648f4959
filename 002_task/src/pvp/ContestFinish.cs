/*
 * A protobuf message with eight optional scalar fields: a win flag, target_career, target_name,
 * target_level and target_server_name, followed by score, all_score and ranking. Ints are encoded
 * as plain varints and strings default to the empty string. A field that holds its default,
 * whether false, zero or the empty string, is omitted and reads back as that default.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pvp
{
  [Serializable, ProtoContract(Name=@"ContestFinish")]
  public class ContestFinish : IExtensible
  {
    /// <summary>
    /// Because false is the default and is not written, a message with win false and all other
    /// fields at their defaults encodes to zero bytes.
    /// </summary>
    private bool _win = default(bool);
    [ProtoMember(1, IsRequired = false, Name=@"win", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool win
    {
      get { return _win; }
      set { _win = value; }
    }
    /// <summary>
    /// A negative int here, for example -1, takes ten bytes on the wire because TwosComplement
    /// sign-extends it to 64 bits.
    /// </summary>
    private int _target_career = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"target_career", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int target_career
    {
      get { return _target_career; }
      set { _target_career = value; }
    }
    /// <summary>
    /// Both string fields start as the empty string, so an absent field reads as empty rather than
    /// null.
    /// </summary>
    private string _target_name = "";
    [ProtoMember(3, IsRequired = false, Name=@"target_name", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string target_name
    {
      get { return _target_name; }
      set { _target_name = value; }
    }
    private int _target_level = default(int);
    [ProtoMember(4, IsRequired = false, Name=@"target_level", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int target_level
    {
      get { return _target_level; }
      set { _target_level = value; }
    }
    private string _target_server_name = "";
    [ProtoMember(5, IsRequired = false, Name=@"target_server_name", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string target_server_name
    {
      get { return _target_server_name; }
      set { _target_server_name = value; }
    }
    private int _score = default(int);
    [ProtoMember(6, IsRequired = false, Name=@"score", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int score
    {
      get { return _score; }
      set { _score = value; }
    }
    /// <summary>
    /// score and all_score are separate fields 6 and 7. Nothing in this class ties one to the
    /// other, so any relation between them must be kept by whoever fills the message.
    /// </summary>
    private int _all_score = default(int);
    [ProtoMember(7, IsRequired = false, Name=@"all_score", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int all_score
    {
      get { return _all_score; }
      set { _all_score = value; }
    }
    private int _ranking = default(int);
    [ProtoMember(8, IsRequired = false, Name=@"ranking", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int ranking
    {
      get { return _ranking; }
      set { _ranking = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
