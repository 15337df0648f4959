/*
 * A protobuf-net message carrying one optional int page at tag 1 as a plain varint. A page of 0 is
 * the default and is never written, leaving the message empty.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace pet
{
  [Serializable, ProtoContract(Name=@"DefendUpgrade")]
  public class DefendUpgrade : IExtensible
  {
    private int _page = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"page", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int page
    {
      get { return _page; }
      set { _page = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
