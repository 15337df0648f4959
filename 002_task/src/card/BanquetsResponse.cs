/*
 * Holds a repeated int add_list under tag 1, plus ints true_num and next_number under tags 2 and
 * 3.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace card
{
  [Serializable, ProtoContract(Name=@"BanquetsResponse")]
  public class BanquetsResponse : IExtensible
  {
    /// <summary>
    /// The list is not packed, so each element is written as its own tag-1 varint. A list of 3
    /// small values costs 3 key bytes plus 3 value bytes, and an empty list writes nothing.
    /// </summary>
    private readonly List<int> _add_list = new List<int>();
    [ProtoMember(1, Name=@"add_list", DataFormat = DataFormat.TwosComplement)]
    public List<int> add_list
    {
      get { return _add_list; }
    }
    private int _true_num = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"true_num", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int true_num
    {
      get { return _true_num; }
      set { _true_num = value; }
    }
    private int _next_number = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"next_number", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int next_number
    {
      get { return _next_number; }
      set { _next_number = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
