/*
 * Pairs a BanquetsType type under tag 1 with an int number under tag 2. Both tags match the same
 * fields in Banquets, so those two decode the same in either type. A Banquets payload read here
 * would place its tag 3 in the extension object.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace card
{
  [Serializable, ProtoContract(Name=@"BanquetsInfo")]
  public class BanquetsInfo : IExtensible
  {
    private BanquetsType _type = BanquetsType.ORDINARY;
    [ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(BanquetsType.ORDINARY)]
    public BanquetsType type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _number = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"number", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int number
    {
      get { return _number; }
      set { _number = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
