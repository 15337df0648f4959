/*
 * Protobuf message holding one optional int, position, under tag 1. A position of 0 produces an
 * empty message body.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace lucky
{
  [Serializable, ProtoContract(Name=@"LuckyCardClick")]
  public class LuckyCardClick : IExtensible
  {
    /// <summary>
    /// The initializer and DefaultValue are both 0. Keep them equal so an omitted field decodes to
    /// the value that was skipped.
    /// </summary>
    private int _position = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"position", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int position
    {
      get { return _position; }
      set { _position = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
