/*
 * Describes a message with seven optional fields tagged 1 to 7: a long master_id and a long
 * room_id, a string master_name, and ints for type, master_career, master_level and map_id. Each
 * field equal to its DefaultValue is left out when writing. A freshly constructed instance
 * therefore serializes to zero bytes, and a reader gets defaults for every field that was not
 * sent.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace battle
{
  [Serializable, ProtoContract(Name=@"SendHelpResponse")]
  public class SendHelpResponse : IExtensible
  {
    private long _master_id = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"master_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long master_id
    {
      get { return _master_id; }
      set { _master_id = value; }
    }
    private int _type = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private long _room_id = default(long);
    [ProtoMember(3, IsRequired = false, Name=@"room_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long room_id
    {
      get { return _room_id; }
      set { _room_id = value; }
    }
    /// <summary>
    /// Starts as an empty string rather than null, matching DefaultValue(""). A message without tag
    /// 4 reads back with an empty name, and an empty name is not written.
    /// </summary>
    private string _master_name = "";
    [ProtoMember(4, IsRequired = false, Name=@"master_name", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string master_name
    {
      get { return _master_name; }
      set { _master_name = value; }
    }
    private int _master_career = default(int);
    [ProtoMember(5, IsRequired = false, Name=@"master_career", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int master_career
    {
      get { return _master_career; }
      set { _master_career = value; }
    }
    private int _master_level = default(int);
    [ProtoMember(6, IsRequired = false, Name=@"master_level", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int master_level
    {
      get { return _master_level; }
      set { _master_level = value; }
    }
    /// <summary>
    /// New fields need an unused tag number. Reusing any of 1 to 7 would make existing payloads
    /// decode into the wrong property.
    /// </summary>
    private int _map_id = default(int);
    [ProtoMember(7, IsRequired = false, Name=@"map_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int map_id
    {
      get { return _map_id; }
      set { _map_id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
