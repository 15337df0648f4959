/*
 * Encodes one card as a protobuf message with three optional ints, id, index and position, under
 * tags 1 to 3. It is the element type of the cards lists in the enter and reset responses, and any
 * field at 0 is not written.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace lucky
{
  [Serializable, ProtoContract(Name=@"CardInfo")]
  public class CardInfo : IExtensible
  {
    private int _id = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _index = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"index", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int index
    {
      get { return _index; }
      set { _index = value; }
    }
    /// <summary>
    /// Zero is both the default and a possible real value, so a reader cannot tell 0 from a missing
    /// field.
    /// </summary>
    private int _position = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"position", DataFormat = DataFormat.TwosComplement)]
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
