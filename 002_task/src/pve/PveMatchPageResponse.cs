/*
 * Response made of a list of chapters plus a count. Each ChapterInfo carries two flags and its own
 * nested list of MapInfo, giving a two-level tree, chapter then maps. The nested lists are
 * read-only and created with each object, so the serializer appends into them and code can iterate
 * them without null checks.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pve
{
  [Serializable, ProtoContract(Name=@"PveMatchPageResponse")]
  public class PveMatchPageResponse : IExtensible
  {
    /// <summary>
    /// Each chapter is a length-prefixed nested message under tag 1, and list order is preserved as
    /// written.
    /// </summary>
    private readonly List<ChapterInfo> _chapters = new List<ChapterInfo>();
    [ProtoMember(1, Name=@"chapters", DataFormat = DataFormat.Default)]
    public List<ChapterInfo> chapters
    {
      get { return _chapters; }
    }
    /// <summary>
    /// Independent of chapters.Count. Nothing here ties the two together, and 0 is omitted on the
    /// wire.
    /// </summary>
    private int _number = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"number", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int number
    {
      get { return _number; }
      set { _number = value; }
    }
    /// <summary>
    /// Chapter entry. Its pass and reward flags are only written when true, so an all-false chapter
    /// with no maps encodes as just its chapter id.
    /// </summary>
    [Serializable, ProtoContract(Name=@"ChapterInfo")]
    public class ChapterInfo : IExtensible
    {
      private int _chapter_id = default(int);
      [ProtoMember(1, IsRequired = false, Name=@"chapter_id", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int chapter_id
      {
        get { return _chapter_id; }
        set { _chapter_id = value; }
      }
      /// <summary>
      /// Reads back as false both when sent as false and when absent.
      /// </summary>
      private bool _pass = default(bool);
      [ProtoMember(2, IsRequired = false, Name=@"pass", DataFormat = DataFormat.Default)]
      [DefaultValue(default(bool))]
      public bool pass
      {
        get { return _pass; }
        set { _pass = value; }
      }
      private bool _reward = default(bool);
      [ProtoMember(3, IsRequired = false, Name=@"reward", DataFormat = DataFormat.Default)]
      [DefaultValue(default(bool))]
      public bool reward
      {
        get { return _reward; }
        set { _reward = value; }
      }
      /// <summary>
      /// Maps are nested inside their chapter, so a map id's chapter is given by which ChapterInfo
      /// list it sits in.
      /// </summary>
      private readonly List<MapInfo> _maps = new List<MapInfo>();
      [ProtoMember(4, Name=@"maps", DataFormat = DataFormat.Default)]
      public List<MapInfo> maps
      {
        get { return _maps; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    /// <summary>
    /// Declared on PveMatchPageResponse, not inside ChapterInfo, yet used as the element type of
    /// ChapterInfo.maps. The same type is therefore reachable as PveMatchPageResponse.MapInfo.
    /// </summary>
    [Serializable, ProtoContract(Name=@"MapInfo")]
    public class MapInfo : IExtensible
    {
      private int _map_id = default(int);
      [ProtoMember(1, IsRequired = false, Name=@"map_id", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int map_id
      {
        get { return _map_id; }
        set { _map_id = value; }
      }
      /// <summary>
      /// Same tag numbers and flag rules as ChapterInfo's pass and reward, but scoped to one map.
      /// </summary>
      private bool _pass = default(bool);
      [ProtoMember(2, IsRequired = false, Name=@"pass", DataFormat = DataFormat.Default)]
      [DefaultValue(default(bool))]
      public bool pass
      {
        get { return _pass; }
        set { _pass = value; }
      }
      private bool _reward = default(bool);
      [ProtoMember(3, IsRequired = false, Name=@"reward", DataFormat = DataFormat.Default)]
      [DefaultValue(default(bool))]
      public bool reward
      {
        get { return _reward; }
        set { _reward = value; }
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
