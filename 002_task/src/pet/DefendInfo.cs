/*
 * A protobuf-net message with three optional ints: page at tag 1, petId at tag 2 and quality at
 * tag 3, all varint-encoded and skipped when zero. It is the element type of
 * FindPetInfoResponse.defends.
 */
using ProtoBuf;
using System;
using System.ComponentModel;
namespace pet
{
  [Serializable, ProtoContract(Name=@"DefendInfo")]
  public class DefendInfo : IExtensible
  {
    private int _page = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"page", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int page
    {
      get { return _page; }
      set { _page = value; }
    }
    /// <summary>
    /// The wire name here is petId rather than pet_id, but the binary encoding uses only tag number
    /// 2, so the spelling does not affect the bytes.
    /// </summary>
    private int _petId = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"petId", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int petId
    {
      get { return _petId; }
      set { _petId = value; }
    }
    private int _quality = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"quality", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int quality
    {
      get { return _quality; }
      set { _quality = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
