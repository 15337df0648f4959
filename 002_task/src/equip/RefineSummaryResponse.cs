/*
 * Reply holding a repeated list of nested RefineInfo entries, each an equipment slot with an int
 * level and exp. The outer and nested types each keep their own extension object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace equip
{
  [Serializable, ProtoContract(Name=@"RefineSummaryResponse")]
  public class RefineSummaryResponse : IExtensible
  {
    /// <summary>
    /// Created with the object and never replaced; decoding appends entries, so the list is empty
    /// rather than null when none arrive.
    /// </summary>
    private readonly List<RefineInfo> _list = new List<RefineInfo>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<RefineInfo> list
    {
      get { return _list; }
    }
    [Serializable, ProtoContract(Name=@"RefineInfo")]
    public class RefineInfo : IExtensible
    {
      /// <summary>
      /// WEAPON is the default, so an entry for that slot omits field 1 and still reads back as
      /// WEAPON.
      /// </summary>
      private PositionType _position_type = PositionType.WEAPON;
      [ProtoMember(1, IsRequired = false, Name=@"position_type", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(PositionType.WEAPON)]
      public PositionType position_type
      {
        get { return _position_type; }
        set { _position_type = value; }
      }
      /// <summary>
      /// Level and exp skip writing 0. An entry with every member at its default encodes as an
      /// empty nested message but still counts as one list element.
      /// </summary>
      private int _level = default(int);
      [ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int level
      {
        get { return _level; }
        set { _level = value; }
      }
      private int _exp = default(int);
      [ProtoMember(3, IsRequired = false, Name=@"exp", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int exp
      {
        get { return _exp; }
        set { _exp = value; }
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
