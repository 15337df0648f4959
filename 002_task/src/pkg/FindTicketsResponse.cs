/*
 * Returns TicketInfo entries as repeated field 1; each nested TicketInfo holds one 64-bit end_at
 * that is written as a varint.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pkg
{
  [Serializable, ProtoContract(Name=@"FindTicketsResponse")]
  public class FindTicketsResponse : IExtensible
  {
    /// <summary>
    /// The list is readonly and getter-only, so callers add items to it, and deserialization
    /// appends to the same instance.
    /// </summary>
    private readonly List<TicketInfo> _tickets = new List<TicketInfo>();
    [ProtoMember(1, Name=@"tickets", DataFormat = DataFormat.Default)]
    public List<TicketInfo> tickets
    {
      get { return _tickets; }
    }
    [Serializable, ProtoContract(Name=@"TicketInfo")]
    public class TicketInfo : IExtensible
    {
      /// <summary>
      /// Left at 0, end_at is omitted from the output and reads back as 0, so zero and absent
      /// cannot be told apart; a negative value takes ten bytes under TwosComplement.
      /// </summary>
      private long _end_at = default(long);
      [ProtoMember(1, IsRequired = false, Name=@"end_at", DataFormat = DataFormat.TwosComplement)]
      [DefaultValue(default(long))]
      public long end_at
      {
        get { return _end_at; }
        set { _end_at = value; }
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
