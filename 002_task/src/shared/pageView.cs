/*
 * Protobuf-net message holding a repeated list of nested entries, each with a name and a number.
 * The outer message and every entry each keep their own unknown-field store.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace shared
{
  [Serializable, ProtoContract(Name=@"PageView")]
  public class PageView : IExtensible
  {
    /// <summary>
    /// Each PageInfo is written as its own length-delimited tag-1 submessage, in list order. An
    /// empty list writes nothing.
    /// </summary>
    private readonly List<PageView.PageInfo> _info = new List<PageView.PageInfo>();
    [ProtoMember(1, Name=@"info", DataFormat = DataFormat.Default)]
    public List<PageView.PageInfo> info
    {
      get { return _info; }
    }
    
    /// <summary>
    /// Both entry fields are required, so an entry with number = 0 still emits tag 2.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"PageInfo")]
    [Serializable]
    public class PageInfo : IExtensible
    {
      private string _name;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string name
      {
        get { return _name; }
        set { _name = value; }
      }
      private int _number;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int number
      {
        get { return _number; }
        set { _number = value; }
      }
      /// <summary>
      /// Kept apart from the outer message's store, so unknown tags inside an entry stay with that
      /// entry.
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
