/*
 * Returns a repeated list of Info entries under tag 1, each pairing an int map_id with an int
 * challenge count under tags 1 and 2.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pve
{
  [Serializable, ProtoContract(Name=@"GetChallengeInfoResponse")]
  public class GetChallengeInfoResponse : IExtensible
  {
    /// <summary>
    /// A get-only list filled in place on read. An empty list writes nothing and reads back empty,
    /// not null.
    /// </summary>
    private readonly List<Info> _list = new List<Info>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<Info> list
    {
      get { return _list; }
    }
    /// <summary>
    /// A separate nested type from CrysisRoomListResponse.Info despite the same contract name. Each
    /// is reached through its own outer class.
    /// </summary>
    [Serializable, ProtoContract(Name=@"Info")]
    public class Info : IExtensible
    {
      private int _map_id = default(int);
      [ProtoMember(1, IsRequired = false, Name=@"map_id", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int map_id
      {
        get { return _map_id; }
        set { _map_id = value; }
      }
      private int _challenge = default(int);
      /// <summary>
      /// An entry with challenge 0 still appears in the list, but that field inside it is not
      /// written.
      /// </summary>
      [ProtoMember(2, IsRequired = false, Name=@"challenge", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int challenge
      {
        get { return _challenge; }
        set { _challenge = value; }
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
