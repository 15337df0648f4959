/*
 * Protobuf reply holding a repeated list of Record entries, each an exchange_id paired with a
 * count. Every Record is a nested sub-message written under field 1 in list order.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace gift
{
  [Serializable, ProtoContract(Name=@"FindExchangeActivityResponse")]
  public class FindExchangeActivityResponse : IExtensible
  {
    /// <summary>
    /// Getter-only and never null. Deserializing appends, so a reused instance accumulates records
    /// unless it is cleared first.
    /// </summary>
    private readonly List<Record> _records = new List<Record>();
    [ProtoMember(1, Name=@"records", DataFormat = DataFormat.Default)]
    public List<Record> records
    {
      get { return _records; }
    }
    [Serializable, ProtoContract(Name=@"Record")]
    public class Record : IExtensible
    {
      private int _exchange_id = default(int);
      [ProtoMember(1, IsRequired = false, Name=@"exchange_id", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int exchange_id
      {
        get { return _exchange_id; }
        set { _exchange_id = value; }
      }
      /// <summary>
      /// A count of 0 matches the default and is not written, so a reader cannot tell 0 from an
      /// absent count. Negative counts are still written, each as a ten-byte varint under
      /// TwosComplement.
      /// </summary>
      private int _count = default(int);
      [ProtoMember(2, IsRequired = false, Name=@"count", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(int))]
      public int count
      {
        get { return _count; }
        set { _count = value; }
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
