/*
 * Describes a message with six optional fields: a long id; ints npc_id, group, hp and hp_max; and
 * a lib.Position submessage under tag 3. Numeric fields equal to 0 are left out, and the position
 * is left out while it is null. Each reader sees defaults for whatever was not sent.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace battle
{
  [Serializable, ProtoContract(Name=@"WorldBossRefresh")]
  public class WorldBossRefresh : IExtensible
  {
    private long _id = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _npc_id = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"npc_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int npc_id
    {
      get { return _npc_id; }
      set { _npc_id = value; }
    }
    /// <summary>
    /// Null by default. A message without tag 3 reads back with position as null, so consumers need
    /// a null check before using it.
    /// </summary>
    private lib.Position _position = null;
    [ProtoMember(3, IsRequired = false, Name=@"position", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public lib.Position position
    {
      get { return _position; }
      set { _position = value; }
    }
    private int _group = default(int);
    [ProtoMember(4, IsRequired = false, Name=@"group", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int group
    {
      get { return _group; }
      set { _group = value; }
    }
    private int _hp = default(int);
    [ProtoMember(5, IsRequired = false, Name=@"hp", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int hp
    {
      get { return _hp; }
      set { _hp = value; }
    }
    /// <summary>
    /// hp and hp_max are independent ints. Nothing in this class keeps hp at or below hp_max, so
    /// both values round-trip exactly as sent.
    /// </summary>
    private int _hp_max = default(int);
    [ProtoMember(6, IsRequired = false, Name=@"hp_max", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int hp_max
    {
      get { return _hp_max; }
      set { _hp_max = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
