/*
 * A protobuf-net message holding a repeated list of nested MoneyStatus entries, each with two
 * optional int fields. The serializer writes each entry as its own length-prefixed submessage
 * under tag 1. On read, it adds entries to the existing list.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace payment
{
  [Serializable, ProtoContract(Name=@"ShowListResponse")]
  public class ShowListResponse : IExtensible
  {
    /// <summary>
    /// Readonly and getter-only, so callers fill it with Add. An empty list writes nothing and
    /// still reads back as an empty list, never null.
    /// </summary>
    private readonly List<MoneyStatus> _money_status = new List<MoneyStatus>();
    [ProtoMember(1, Name=@"money_status", DataFormat = DataFormat.Default)]
    public List<MoneyStatus> money_status
    {
      get { return _money_status; }
    }
    [Serializable, ProtoContract(Name=@"MoneyStatus")]
    public class MoneyStatus : IExtensible
    {
      private int _buy_id = default(int);
      [ProtoMember(1, IsRequired = false, Name=@"buy_id", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int buy_id
      {
        get { return _buy_id; }
        set { _buy_id = value; }
      }
      /// <summary>
      /// A days value of 0 is the default and is not written for that entry.
      /// </summary>
      private int _days = default(int);
      [ProtoMember(2, IsRequired = false, Name=@"days", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int days
      {
        get { return _days; }
        set { _days = value; }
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
