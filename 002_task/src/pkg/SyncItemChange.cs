/*
 * Holds three int fields, item_id, number and from, tagged 1 to 3 and all encoded as varints; a
 * value of 0 in any of them is left off the wire.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace pkg
{
  [Serializable, ProtoContract(Name=@"SyncItemChange")]
  public class SyncItemChange : IExtensible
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
    /// Under TwosComplement a negative number costs ten bytes on the wire, while non-negative
    /// values below 128 take one.
    /// </summary>
    private int _number = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"number", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int number
    {
      get { return _number; }
      set { _number = value; }
    }
    /// <summary>
    /// The name from is a contextual keyword only inside query expressions, so it is legal here as
    /// a property name.
    /// </summary>
    private int _from = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"from", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int from
    {
      get { return _from; }
      set { _from = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
