/*
 * Request message with two long identifiers, to_id under tag 1 and from_id under tag 2; each is
 * written as a varint only when non-zero.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace card
{
  [Serializable, ProtoContract(Name=@"UseCard")]
  public class UseCard : IExtensible
  {
    private long _to_id = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"to_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long to_id
    {
      get { return _to_id; }
      set { _to_id = value; }
    }
    /// <summary>
    /// Swapping the tag numbers of to_id and from_id would silently exchange their values for any
    /// peer still using the old numbers. For example, from_id 9 encodes as 10 09.
    /// </summary>
    private long _from_id = default(long);
    [ProtoMember(2, IsRequired = false, Name=@"from_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long from_id
    {
      get { return _from_id; }
      set { _from_id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
