/*
 * Request message with two optional unsigned paging values: the page number at tag 1 and the page
 * size at tag 2. Both are encoded as varints and omitted when 0, so a default request sends no
 * fields. No range or size checks are made on these values here.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pve
{
  [Serializable, ProtoContract(Name=@"RoomList")]
  public class RoomList : IExtensible
  {
    /// <summary>
    /// A uint, so negative page numbers cannot be expressed. 0 reads back the same as an unset
    /// value.
    /// </summary>
    private uint _page_num = default(uint);
    [ProtoMember(1, IsRequired = false, Name=@"page_num", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint page_num
    {
      get { return _page_num; }
      set { _page_num = value; }
    }
    private uint _page_size = default(uint);
    [ProtoMember(2, IsRequired = false, Name=@"page_size", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(uint))]
    public uint page_size
    {
      get { return _page_size; }
      set { _page_size = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
