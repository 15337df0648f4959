/*
 * A protobuf-net message with five optional fields at tags 1 to 5, read and written only by the
 * serializer, with no logic of its own. Values equal to their declared default (0 for the ints)
 * are left out when writing. A reader therefore cannot tell a zero from a field that was never
 * sent.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace payment
{
  [Serializable, ProtoContract(Name=@"PayResultResponse")]
  public class PayResultResponse : IExtensible
  {
    /// <summary>
    /// Encoded as a plain varint, so a small positive id such as 42 fits in one byte, while any
    /// negative value takes ten.
    /// </summary>
    private int _buy_id = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"buy_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int buy_id
    {
      get { return _buy_id; }
      set { _buy_id = value; }
    }
    private string _order_id = string.Empty;
    [ProtoMember(2, IsRequired = false, Name=@"order_id", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string order_id
    {
      get { return _order_id; }
      set { _order_id = value; }
    }
    private int _diamond = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"diamond", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int diamond
    {
      get { return _diamond; }
      set { _diamond = value; }
    }
    private int _free_diamond = default(int);
    [ProtoMember(4, IsRequired = false, Name=@"free_diamond", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int free_diamond
    {
      get { return _free_diamond; }
      set { _free_diamond = value; }
    }
    private int _total = default(int);
    [ProtoMember(5, IsRequired = false, Name=@"total", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int total
    {
      get { return _total; }
      set { _total = value; }
    }
    /// <summary>
    /// Holds fields whose tags this class does not declare, so they survive a read-then-write. It
    /// stays null until the serializer calls with createIfMissing true.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
