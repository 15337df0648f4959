/*
 * Protobuf-net message holding a repeated string field and an optional integer. The list has no
 * setter and is filled in place as entries are read.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace shared
{
  [Serializable, ProtoContract(Name=@"IlleaglThreadResponse")]
  public class IlleaglThreadResponse : IExtensible
  {
    /// <summary>
    /// There is no setter, so the deserializer adds each incoming tag-1 string to this same list,
    /// and merging into an existing object appends to it.
    /// </summary>
    private readonly List<string> _name = new List<string>();
    [ProtoMember(1, Name=@"name", DataFormat = DataFormat.Default)]
    public List<string> name
    {
      get { return _name; }
    }
  
  /// <summary>
  /// Its default is 0, so a value of 0 is left out when writing, and an absent tag 2 reads back as
  /// 0.
  /// </summary>
  private int _server_time_interval = default(int);
  [ProtoMember(2, IsRequired = false, Name=@"server_time_interval", DataFormat = DataFormat.TwosComplement)]
  [DefaultValue(default(int))]
  public int server_time_interval
  {
    get { return _server_time_interval; }
    set { _server_time_interval = value; }
  }
  private IExtension extensionObject;
  IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
