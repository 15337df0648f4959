/*
 * A protobuf-net message pairing a CultureType enum at tag 1 with an int rank at tag 2. Both are
 * optional and are left off the wire when they equal their defaults.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace pet
{
  [Serializable, ProtoContract(Name=@"Culture")]
  public class Culture : IExtensible
  {
    /// <summary>
    /// Starts at CultureType.ORDINARY, which is also its DefaultValue. That value is therefore
    /// never written, and a reader gets it when tag 1 is absent.
    /// </summary>
    private CultureType _type = CultureType.ORDINARY;
    [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(CultureType.ORDINARY)]
    public CultureType type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _rank = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"rank", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
