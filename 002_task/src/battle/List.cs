/*
 * A protobuf-net message holding one optional bool, battles, as field 1. Its class name List takes
 * no type parameter, so List<T> in this namespace still means the generic collection.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace battle
{
  [Serializable, ProtoContract(Name=@"List")]
  public class List : IExtensible
  {
    private bool _battles = default(bool);
    /// <summary>
    /// False is the default and is not written.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"battles", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool battles
    {
      get { return _battles; }
      set { _battles = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
