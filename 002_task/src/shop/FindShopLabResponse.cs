/*
 * Protobuf-net message that returns a repeated list of nested entries, each holding two required
 * integers. The list has no setter and is filled in place as tag-1 submessages are read.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace shop
{
  [Serializable, ProtoContract(Name=@"FindShopLabResponse")]
  public class FindShopLabResponse : IExtensible
  {
    /// <summary>
    /// Entries are written in list order, each as a length-delimited tag-1 submessage; an empty
    /// list writes nothing.
    /// </summary>
    private readonly List<FindShopLabResponse.LabInfo> _list = new List<FindShopLabResponse.LabInfo>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<FindShopLabResponse.LabInfo> list
    {
      get { return _list; }
    }
    
    /// <summary>
    /// Both fields are required, so every entry writes tags 1 and 2, even when a value is 0.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"LabInfo")]
    [Serializable]
    public class LabInfo : IExtensible
    {
      private int _filter;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"filter", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int filter
      {
        get { return _filter; }
        set { _filter = value; }
      }
      /// <summary>
      /// This field is an int, not a string: it is encoded as a varint under tag 2.
      /// </summary>
      private int _name;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int name
      {
        get { return _name; }
        set { _name = value; }
      }
      /// <summary>
      /// A per-entry store for unknown tags, separate from the outer list's store.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
