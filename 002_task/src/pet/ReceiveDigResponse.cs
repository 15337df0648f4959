/*
 * Protobuf message holding an int at tag 1 and a repeated lib.IdNumberVo list at tag 2; tags it
 * does not declare are kept in the extension object.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace pet
{
  [Serializable, ProtoContract(Name=@"ReceiveDigResponse")]
  public class ReceiveDigResponse : IExtensible
  {
    private int _time = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"time", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int time
    {
      get { return _time; }
      set { _time = value; }
    }
    /// <summary>
    /// The list is get-only and created up front, so decoding adds one element per tag-2 entry; an
    /// empty list writes nothing and is never null.
    /// </summary>
    private readonly List<lib.IdNumberVo> _digs = new List<lib.IdNumberVo>();
    [ProtoMember(2, Name=@"digs", DataFormat = DataFormat.Default)]
    public List<lib.IdNumberVo> digs
    {
      get { return _digs; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
