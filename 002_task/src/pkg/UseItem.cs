/*
 * Sends item_id and use_num as int fields 1 and 2 in varint form, with unknown incoming fields
 * kept in extensionObject for round-tripping.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace pkg
{
  [Serializable, ProtoContract(Name=@"UseItem")]
  public class UseItem : IExtensible
  {
    private int _item_id = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"item_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int item_id
    {
      get { return _item_id; }
      set { _item_id = value; }
    }
    /// <summary>
    /// A use_num of 0 matches the DefaultValue and is skipped when writing, so the receiver reads 0
    /// either way.
    /// </summary>
    private int _use_num = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"use_num", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int use_num
    {
      get { return _use_num; }
      set { _use_num = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
